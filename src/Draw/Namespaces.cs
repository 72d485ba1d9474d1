// Namespaces that files import and that hold no type of their own.
namespace lanriTor.Word.AddIn.Utility { }
namespace lanriTor.Word.AddIn.Draw.Enum { }
namespace lanriTor.Word.AddIn.Draw.Extension { }
namespace LanriTor.Indigo_Auth_SDK.Api { }
