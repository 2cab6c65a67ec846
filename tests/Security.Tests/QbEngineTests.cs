using System;
using System.Collections.Generic;
using rqo150v;
using Xunit;

namespace Security.Tests
{
	public class QbEngineTests
	{
		internal sealed class Rows : Fj
		{
			public List<tu> All = new List<tu>();

			public void s(tu a)
			{
				All.Add(a);
			}
		}

		// emits one row per value of the input "v", each holding that value and the running count
		internal sealed class Echo : Dk
		{
			public void K(lF a)
			{
				for (int i = 0; i < a.sC("v"); i++)
				{
					a.su("v", a.sq("v", i));
					a.su("seen#", "" + i);
					a.su("seen#", "x");
					a.dx();
				}
			}

			public string o()
			{
				return "";
			}
		}

		// runs Echo for its own input and hands each row on to its caller through another Fj
		internal sealed class Outer : Dk, Fj
		{
			private lF c;

			public void K(lF a)
			{
				c = a;
				tu input = a.dK();
				Hu.W(a.dd(), input, false);
				((ly)a).r(new Echo(), input, this);
				a.su("count", "" + ((ly)a).so(new Echo(), input).Length);
				a.dx();
			}

			public void s(tu row)
			{
				((tE)c.dN()).l().m(((tE)row).l().k());
				c.su("nested", "true");
				c.dx();
			}

			public string o()
			{
				return "";
			}
		}

		[Fact]
		public void MultiValuedInputsKeepTheirIndexes()
		{
			tu t = new tE();
			t.dK("item#", "a");
			t.dK("item#", "b");
			t.dK("item#4", "d");
			t.dK("qb:listid", "L1");
			Assert.Equal(4, t.ds("item"));
			Assert.Equal("a", t.db("item", 0));
			Assert.Equal("", t.db("item", 2));
			Assert.Equal("d", t.db("item", 3));
			Assert.Null(t.dv("absent"));
			ll l = ((tE)t).l();
			Assert.Equal("b", l.S("item", 2));
			Assert.Equal("L1", l.g("listid"));
			Assert.Equal(new[] { "qb:listid" }, t.dd("qb:*"));
			t.dK("item", "z");
			Assert.Equal(1, t.ds("item"));
		}

		[Fact]
		public void NestedRunsHandTheirRowsToTheCallback()
		{
			tu input = new tE();
			input.dK("v#", "one");
			input.dK("v#", "two");
			Rows rows = new Rows();
			new Outer().K(new ly(input, new tk(), rows));
			Assert.Equal(3, rows.All.Count);
			Assert.Equal("one", rows.All[0].dv("v"));
			Assert.Equal("true", rows.All[0].dv("nested"));
			Assert.Equal(new[] { "0", "x" }, new[] { rows.All[0].db("seen", 0), rows.All[0].db("seen", 1) });
			Assert.Equal(2, rows.All[1].ds("seen"));
			Assert.Equal("2", rows.All[2].dv("count"));
			Assert.Null(rows.All[2].dv("v"));
		}

		[Fact]
		public void RegistryFindsOperationsByName()
		{
			FyC registry = new FyC();
			Assert.IsType<FyE>(registry.k("FyE"));
			Assert.IsType<FmP>(registry.k("FmP"));
			Assert.Contains("does not exist", Assert.Throws<Hk>(() => registry.k("qbAddNothing")).Message);
		}
	}
}
