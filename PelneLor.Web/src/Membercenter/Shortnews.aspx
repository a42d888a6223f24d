<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Membercenter.Shortnews" %>
<form id="form1" runat="server">
    <script type="text/javascript">
        // fills the template's form with the message being answered, forwarded or edited
        function StrAdd() {
            document.getElementById("sjr").value = "<%= HttpUtility.JavaScriptStringEncode(strsjr) %>";
            document.getElementById("xxzt").value = "<%= HttpUtility.JavaScriptStringEncode(strxxzt) %>";
            document.getElementById("xxrl").value = "<%= HttpUtility.JavaScriptStringEncode(strxxrl) %>";
        }
    </script>
</form>
</body>
</html>
