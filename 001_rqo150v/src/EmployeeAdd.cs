using System;

namespace rqo150v
{
	/// <summary>
	/// Adds an employee: its fields, address and earnings entries from the inputs, then sends it and
	/// writes it back as a row, or writes the request to writetofile.
	/// </summary>
	internal class EmployeeAdd : FDg, Dk
	{
		public void K(lF request)
		{
			yWH employee = new yWH();
			try
			{
				Ew(request, employee);
				m(request, employee);
				t(request, employee);
				if (Hu.Fo(request.sw("writetofile")))
				{
					employee.entity.xs();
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
			info.du("<rsb:info                   desc='Adds an Employee in QuickBooks.'>");
			info.du(Fyi.i);
			info.du(Fyi.bho);
			info.du(Fyi.h);
			info.du("<input name=name            desc='The name of the employee.'/>");
			info.du("<input name='outputitem'    desc='The type of item to output. Unless otherwise specified, each output item will be an employee.' default='employee' values='employee,earnings'/>");
			info.du(l());
			info.du(Fyi.K);
			info.du(FDg.U);
			info.du("</rsb:info>");
			return info.ToString();
		}

		protected internal override int dM()
		{
			return Hd.ail;
		}
	}
}
