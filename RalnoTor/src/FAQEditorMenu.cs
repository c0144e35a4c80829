using System.Windows.Forms;

namespace RalnoTor
{
    /// <summary>
    /// Context menu kept for the FAQ editor, which edits through its own buttons and list.
    /// </summary>
    internal class FAQEditorMenu : ContextMenuStrip
    {
    }
}
