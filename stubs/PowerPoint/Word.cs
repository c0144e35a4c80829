// Stand-in for PowerPoint's object model (Word's document property names, which the add-in uses
// to read a presentation's built-in properties).
namespace Microsoft.Office.Interop.Word
{
    public enum WdBuiltInProperty
    {
        wdPropertyTitle = 1,
        wdPropertyAuthor = 3,
        wdPropertyCompany = 21
    }
}
