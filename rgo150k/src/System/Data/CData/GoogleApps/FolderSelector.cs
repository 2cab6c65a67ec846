using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;

namespace System.Data.CData.GoogleApps {
    /// <summary>
    /// Design-time editor that picks a folder for a connection property.
    /// </summary>
    internal class FolderSelector : UITypeEditor {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) {
            return UITypeEditorEditStyle.Modal;
        }
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog()) {
                // A null value becomes an empty starting path through Convert.ToString.
                dialog.SelectedPath = Convert.ToString(value);
                // Cancelling returns the old value unchanged.
                return dialog.ShowDialog() == DialogResult.OK ? dialog.SelectedPath : value;
            }
        }
    }
}
