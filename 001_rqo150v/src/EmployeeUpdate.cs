using System;

namespace rqo150v
{
	/// <summary>
	/// Updates an employee: reads it by id, applies the inputs in update mode (earnings entries by their
	/// behaviors ADD, UPDATE, DELETE) and sends the modify request, or writes it to writetofile.
	/// </summary>
	internal class EmployeeUpdate : FDg, Dk
	{
		public void K(lF request)
		{
			yWH employee = new yWH();
			employee.modify = true;
			try
			{
				Ew(request, employee);
				if (Hu.Fo(request.sw("id")))
				{
					throw new Hk("The id of the Employee to update is missing.");
				}
				employee.oZ(request.sw("id"));
				m(request, employee);
				t(request, employee);
				if (Hu.Fo(request.sw("writetofile")))
				{
					employee.Update();
					D(request, employee);
					a(request, employee);
				}
				else
				{
					employee.oh("FullRequest=True");
					Oj(request, employee.hw());
				}
			}
			catch (Exception ex)
			{
				throw new Hk(ex);
			}
		}

		public string o()
		{
			RD info = new RD();
			info.du("<rsb:info                   desc='Updates an Employee in QuickBooks.'>");
			info.du(Fyi.i);
			info.du(Fyi.bho);
			info.du(Fyi.h);
			info.du("<input name=id              desc='The id of the Employee to update.' required=true/>");
			info.du(l());
			info.du(Fyi.K);
			info.du(FDg.U);
			info.du("</rsb:info>");
			return info.ToString();
		}

		protected internal override int dM()
		{
			return Hd.aik;
		}
	}
}
