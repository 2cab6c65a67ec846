using System.ComponentModel;

namespace System.Data.CData.GoogleApps {
    /// <summary>
    /// Offers a property's CandidateValue list in the design-time property grid.
    /// </summary>
    internal class GoogleAppsConnectionStringBuilderConverter : StringConverter {
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context) {
            // With a null context there is no property, so no list is offered.
            return context != null && context.PropertyDescriptor.Attributes[typeof(CandidateValueAttribute)] != null;
        }
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) {
            // Precondition: the property carries CandidateValueAttribute, as checked above.
            return new StandardValuesCollection(((CandidateValueAttribute)context.PropertyDescriptor.Attributes[typeof(CandidateValueAttribute)]).Values);
        }
    }
}
