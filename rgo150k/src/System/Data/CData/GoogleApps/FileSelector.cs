using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;

namespace System.Data.CData.GoogleApps {
    /// <summary>
    /// Design-time editor that picks a file for a connection property.
    /// </summary>
    internal class FileSelector : UITypeEditor {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) {
            return UITypeEditorEditStyle.Modal;
        }
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) {
            // In a save dialog with OverwritePrompt off, a path can be picked whether or not the
            // file exists, and no warning is shown.
            using (SaveFileDialog dialog = new SaveFileDialog()) {
                dialog.FileName = Convert.ToString(value);
                dialog.OverwritePrompt = false;
                // Cancelling returns the old value, so closing the dialog never clears the
                // property.
                return dialog.ShowDialog() == DialogResult.OK ? dialog.FileName : value;
            }
        }
    }
}
