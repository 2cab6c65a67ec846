using System;

namespace rqo150v
{
	internal sealed class FBA: FRl
	{
		internal FBA(System.Object parent, string propertyName, string xmlName, int addMode, int modMode, int queryMode):base(parent, propertyName, xmlName, addMode, modMode, queryMode)
		{
		}
		internal override System.String xy()
		{
			return "";
		}
		internal override bool xT()
		{
			return false;
		}
		internal override System.String xH()
		{
			return "";
		}
		internal override void KG(System.String value)
		{
			services = new yFR();
			try
			{
				FHg parser = new FHg();
				parser.J(true);
				parser.Ni("<SubscribedServices>" + value + "</SubscribedServices>");
				parser.Nk("/SubscribedServices");
				yFR serviceNodes;
				serviceNodes = parser.m();
				for (int serviceIndex = 0 ; serviceIndex < serviceNodes.D() ; serviceIndex++)
				{
					yFR children = ((yut) serviceNodes.Q(serviceIndex)).R();
					System.String name = "";
					System.String domain = "";
					System.String status = "";
					for (int childIndex = 0 ; childIndex < children.D() ; childIndex++)
					{
						yut child = (yut) children.Q(childIndex);
						if (child.Q().Equals("Name"))
						{
							name = child.J();
						}
						else if (child.Q().Equals("Domain"))
						{
							domain = child.J();
						}
						else if (child.Q().Equals("ServiceStatus"))
						{
							status = child.J();
						}
					}//for
					services.Add(new FBn(name, domain, status));
				}//for
			}
			catch (FHm)
			{
			}
		} //
		public yFR Q()
		{
			return this.services;
		}
		private yFR services = new yFR(); // Subscribed service array.
	}
}
