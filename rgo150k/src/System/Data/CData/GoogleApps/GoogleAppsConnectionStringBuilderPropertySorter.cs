using System.ComponentModel;

namespace System.Data.CData.GoogleApps {
    /// <summary>
    /// Lists the connection properties at design time: the MyBrowsable ones first, then the rest by name.
    /// </summary>
    internal class GoogleAppsConnectionStringBuilderPropertySorter : ExpandableObjectConverter {
        public override bool GetPropertiesSupported(ITypeDescriptorContext context) {
            return true;
        }
        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes) {
            PropertyDescriptorCollection props = TypeDescriptor.GetProperties(value, attributes, true);
            System.Collections.Generic.List<string> names = new System.Collections.Generic.List<string>();
            foreach (PropertyDescriptor property in props) if (property.Attributes[typeof(MyBrowsableAttribute)] != null) names.Add(property.Name);
            return props.Sort(names.ToArray());
        }
    }
}
