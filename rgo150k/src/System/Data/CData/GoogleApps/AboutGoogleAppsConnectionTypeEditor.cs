using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;

namespace System.Data.CData.GoogleApps
{
	/// <summary>
	/// Design-time editor of the About property: shows the product information.
	/// </summary>
	internal class AboutGoogleAppsConnectionTypeEditor : UITypeEditor
	{
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			MessageBox.Show(Convert.ToString(value), "About");
			return value;
		}
	}
}
