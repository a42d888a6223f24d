// Namespaces that files of this project import but take no type from: PelneLor.Profile and
// PelneLor.Common (nothing of theirs is used here), Microsoft.ApplicationBlocks.Data (its SqlHelper is
// shadowed by PelneLor.SQLServerDAL.SqlHelper).
namespace PelneLor.Profile { }
namespace PelneLor.Common { }
namespace Microsoft.ApplicationBlocks.Data { }
