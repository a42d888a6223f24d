using Xunit;

namespace PelneLor.Tests
{
    /// <summary>
    /// Order cards: the card pages store EnCode(password), recharge looks a card up by SQL equality
    /// on EnCode(typed password), and the model reads the stored value back as plain text.
    /// </summary>
    public class OrderCardTests
    {
        [Fact]
        public void StoredCardPasswordMatchesTypedOneAndReadsBackPlain()
        {
            string stored = new TryCode.SymmetricMethod().EnCode("8H2k-9x");
            Assert.Equal(stored, new TryCode.SymmetricMethod().EnCode("8H2k-9x"));
            Assert.NotEqual("8H2k-9x", stored);

            PelneLor.Model.OrderCard card = new PelneLor.Model.OrderCard();
            card.OCW_Password = stored;
            Assert.Equal("8H2k-9x", card.JOCW_Password);
        }
    }
}
