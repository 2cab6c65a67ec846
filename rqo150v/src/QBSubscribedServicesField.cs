using System;

namespace rqo150v
{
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
			services = new ObjectList();
			try
			{
				XmlPathDocument parser = new XmlPathDocument();
				parser.SetKeepWhitespace(true);
				parser.Load("<SubscribedServices>" + value + "</SubscribedServices>");
				parser.MoveTo("/SubscribedServices");
				ObjectList serviceNodes;
				serviceNodes = parser.ChildElements();
				for (int serviceIndex = 0 ; serviceIndex < serviceNodes.Size() ; serviceIndex++)
				{
					ObjectList children = ((ParsedElement) serviceNodes.Get(serviceIndex)).Children();
					System.String name = "";
					System.String domain = "";
					System.String status = "";
					for (int childIndex = 0 ; childIndex < children.Size() ; childIndex++)
					{
						ParsedElement child = (ParsedElement) children.Get(childIndex);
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
		public ObjectList Services()
		{
			return this.services;
		}
		private ObjectList services = new ObjectList(); // Subscribed service array.
	}
}
