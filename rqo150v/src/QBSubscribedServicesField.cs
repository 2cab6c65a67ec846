using System;
using System.Collections;

namespace rqo150v
{
	/// <summary>
	/// This field is read-only toward requests: it writes no XML and never reports a value.
	/// </summary>
	internal sealed class QBSubscribedServicesField: QBField
	{
		internal QBSubscribedServicesField(System.Object parent, string propertyName, string xmlName, int addMode, int modMode, int queryMode):base(parent, propertyName, xmlName, addMode, modMode, queryMode)
		{
		}
		internal override System.String ElementXml()
		{
			return "";
		}
		internal override bool HasValue()
		{
			return false;
		}
		internal override System.String ValueXml()
		{
			return "";
		}
		internal override void LoadXml(System.String value)
		{
			// The list is replaced on every load, so services from an earlier load are gone even
			// when this load fails.
			services = new ArrayList();
			// On a ComponentException, the list keeps the services added before the failure and no
			// error reaches the caller.
			try
			{
				XmlPathDocument parser = new XmlPathDocument();
				parser.SetKeepWhitespace(true);
				// The value can hold several sibling elements, so it is wrapped in one root before
				// parsing.
				parser.Load("<SubscribedServices>" + value + "</SubscribedServices>");
				parser.MoveTo("/SubscribedServices");
				ArrayList serviceNodes;
				serviceNodes = parser.ChildElements();
				for (int serviceIndex = 0 ; serviceIndex < serviceNodes.Count ; serviceIndex++)
				{
					ArrayList children = ((ParsedElement) serviceNodes[serviceIndex]).Children();
					System.String name = "";
					System.String domain = "";
					System.String status = "";
					// Unknown children are ignored, and a missing Name, Domain or ServiceStatus
					// stays "".
					for (int childIndex = 0 ; childIndex < children.Count ; childIndex++)
					{
						ParsedElement child = (ParsedElement) children[childIndex];
						if (child.Name().Equals("Name"))
						{
							name = child.Text();
						}
						else if (child.Name().Equals("Domain"))
						{
							domain = child.Text();
						}
						else if (child.Name().Equals("ServiceStatus"))
						{
							status = child.Text();
						}
					}//for
					services.Add(new QBSubscribedService(name, domain, status));
				}//for
			}
			catch (ComponentException)
			{
			}
		} //
		/// <summary>
		/// This returns the live list, not a copy.
		/// </summary>
		public ArrayList Services()
		{
			return this.services;
		}
		private ArrayList services = new ArrayList(); // Subscribed service array.
	}
}
