// Stand-in for the accounting package (desktop and point of sale): one store of records, kept in
// the company file named at BeginSession, that answers qbXML (and qbposXML) requests: Add, Mod,
// Query with filters, ListDel/TxnDel (and the deleted-rows queries), ListMerge, DataExtMod, HostQuery and CompanyQuery. Failures of the
// connection itself are COMExceptions with an HRESULT, as the processors expect.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml;

namespace rqo150v
{
	internal class QbStore
	{
		public const int NotOpen = unchecked((int)0x80040402);
		public const int CannotOpenFile = unchecked((int)0x80040408);
		public const int BadTicket = unchecked((int)0x80040403);
		public const int BadRequest = unchecked((int)0x80040400);

		private static readonly string[] listKinds = { "Account", "BillingRate", "Class", "Currency", "Customer", "CustomerMsg", "CustomerType", "DateDrivenTerms", "Employee", "InventorySite", "JobType", "OtherName", "PaymentMethod", "PayrollItemNonWage", "PayrollItemWage", "PriceLevel", "SalesRep", "SalesTaxCode", "ShipMethod", "StandardTerms", "Template", "ToDo", "UnitOfMeasureSet", "Vehicle", "Vendor", "VendorType" };
		private static readonly Dictionary<string, KeyValuePair<List<string>, int>> iterators = new Dictionary<string, KeyValuePair<List<string>, int>>();

		private bool open;
		private Dictionary<string, string> sessions = new Dictionary<string, string>();

		public short ResponseIndex;
		public short ResponseCount;

		public void Open(string appName)
		{
			// The application name is ignored here, unlike QuickBooks, which checks it against the
			// applications the company file has allowed.
			open = true;
		}

		public void Close()
		{
			open = false;
			sessions.Clear();
		}

		// The company file must exist; an empty file is a new company.
		public string Begin(string file)
		{
			if (!open)
			{
				throw new COMException("The connection has not been opened.", NotOpen);
			}
			// An empty name is refused here, unlike QuickBooks, where it means the company file
			// open at the time.
			if (string.IsNullOrEmpty(file) || !System.IO.File.Exists(file))
			{
				throw new COMException("The company file \"" + file + "\" could not be opened.", CannotOpenFile);
			}
			try
			{
				Load(file);
			}
			catch (XmlException)
			{
				throw new COMException("The company file \"" + file + "\" could not be opened.", CannotOpenFile);
			}
			string ticket = "{" + Guid.NewGuid().ToString() + "}";
			sessions[ticket] = file;
			return ticket;
		}

		public void End(string ticket)
		{
			Session(ticket);
			sessions.Remove(ticket);
		}

		public string File(string ticket)
		{
			return Session(ticket);
		}

		public string[] Companies()
		{
			return new List<string>(sessions.Values).ToArray();
		}

		private string Session(string ticket)
		{
			string file;
			if (ticket == null || !sessions.TryGetValue(ticket, out file))
			{
				throw new COMException("The session ticket is not valid.", BadTicket);
			}
			return file;
		}

		private static XmlDocument Load(string file)
		{
			XmlDocument co = new XmlDocument();
			if (new FileInfo(file).Length == 0)
			{
				co.LoadXml("<QBCompany next=\"1\"/>");
				co.DocumentElement.SetAttribute("name", Path.GetFileNameWithoutExtension(file));
			}
			else
			{
				co.Load(file);
			}
			return co;
		}

		public string Process(string ticket, string request)
		{
			string file = Session(ticket);
			XmlDocument rq = new XmlDocument();
			try
			{
				rq.LoadXml(request);
			}
			catch (XmlException e)
			{
				throw new COMException("The request could not be parsed: " + e.Message, BadRequest);
			}
			XmlElement msgs = First(rq.DocumentElement, null);
			if (msgs == null || !msgs.Name.EndsWith("MsgsRq"))
			{
				throw new COMException("The request has no messages.", BadRequest);
			}
			XmlDocument co = Load(file);
			XmlDocument rs = new XmlDocument();
			XmlElement root = rs.CreateElement(rq.DocumentElement.Name);
			rs.AppendChild(root);
			XmlElement rsMsgs = rs.CreateElement(msgs.Name.Substring(0, msgs.Name.Length - 2) + "Rs");
			root.AppendChild(rsMsgs);
			ResponseCount = 0;
			foreach (XmlNode n in msgs.ChildNodes)
			{
				XmlElement e = n as XmlElement;
				if (e == null)
				{
					continue;
				}
				XmlElement answer = Answer(e, co, rs);
				if (e.HasAttribute("requestID"))
				{
					answer.SetAttribute("requestID", e.GetAttribute("requestID"));
				}
				rsMsgs.AppendChild(answer);
				ResponseIndex = ResponseCount++;
				if (int.Parse(answer.GetAttribute("statusCode")) > 1 && msgs.GetAttribute("onError") != "continueOnError")
				{
					break;
				}
			}
			co.Save(file);
			return "<?xml version=\"1.0\" ?>" + rs.OuterXml;
		}

		private XmlElement Answer(XmlElement rq, XmlDocument co, XmlDocument rs)
		{
			string name = rq.Name.EndsWith("Rq") ? rq.Name.Substring(0, rq.Name.Length - 2) : rq.Name;
			XmlElement a = rs.CreateElement(name + "Rs");
			try
			{
				if (name == "HostQuery")
				{
					Host(a);
				}
				else if (name == "CompanyQuery")
				{
					Company(rq, co, a);
				}
				else if (name == "ListDel" || name == "TxnDel")
				{
					Delete(name.Substring(0, name.Length - 3), rq, co, a);
				}
				else if (name == "ListDeletedQuery" || name == "TxnDeletedQuery")
				{
					Deleted(name.Substring(0, 3) == "Txn" ? "Txn" : "List", rq, co, a);
				}
				else if (name == "ListMerge")
				{
					Merge(rq, co, a);
				}
				else if (name.EndsWith("Add"))
				{
					string kind = name.Substring(0, name.Length - 3);
					a.AppendChild(Import(a, Add(kind, First(rq, kind + "Add"), co)));
				}
				else if (name == "DataExtMod")
				{
					a.AppendChild(Import(a, DataExt(First(rq, "DataExtMod"), co)));
				}
				else if (name.EndsWith("Mod"))
				{
					string kind = name.Substring(0, name.Length - 3);
					a.AppendChild(Import(a, Mod(kind, First(rq, kind + "Mod"), co)));
				}
				else if (name.EndsWith("Query"))
				{
					Query(name.Substring(0, name.Length - 5), rq, co, a);
				}
				else
				{
					throw new Status(3000, "The request " + rq.Name + " is not supported.");
				}
				if (!a.HasAttribute("statusCode"))
				{
					Set(a, 0, "Info", "Status OK");
				}
			}
			catch (Status s)
			{
				a.RemoveAll();
				Set(a, s.Code, s.Code == 1 ? "Info" : "Error", s.Message);
			}
			return a;
		}

		private sealed class Status : Exception
		{
			public int Code;

			public Status(int code, string message) : base(message)
			{
				Code = code;
			}
		}

		private static void Set(XmlElement a, int code, string severity, string message)
		{
			a.SetAttribute("statusCode", code.ToString());
			a.SetAttribute("statusSeverity", severity);
			a.SetAttribute("statusMessage", message);
		}

		private static XmlElement First(XmlElement e, string name)
		{
			if (e == null)
			{
				return null;
			}
			foreach (XmlNode n in e.ChildNodes)
			{
				if (n is XmlElement && (name == null || n.Name == name))
				{
					return (XmlElement)n;
				}
			}
			return null;
		}

		private static List<XmlElement> All(XmlElement e, string name)
		{
			List<XmlElement> r = new List<XmlElement>();
			foreach (XmlNode n in e.ChildNodes)
			{
				if (n is XmlElement && (name == null || n.Name == name))
				{
					r.Add((XmlElement)n);
				}
			}
			return r;
		}

		private static string Text(XmlElement e, string name)
		{
			XmlElement c = First(e, name);
			return c == null ? null : c.InnerText;
		}

		private static XmlNode Import(XmlElement to, XmlElement e)
		{
			return to.OwnerDocument.ImportNode(e, true);
		}

		private static void Add(XmlElement e, string name, string value)
		{
			XmlElement c = e.OwnerDocument.CreateElement(name);
			c.InnerText = value;
			e.AppendChild(c);
		}

		private static string Now()
		{
			return DateTime.Now.ToString("yyyy-MM-ddTHH:mm:sszzz", CultureInfo.InvariantCulture);
		}

		private static bool IsList(string kind)
		{
			return Array.IndexOf(listKinds, kind) >= 0 || (kind.StartsWith("Item") && kind != "ItemReceipt");
		}

		private static string Kind(XmlElement record)
		{
			return record.Name.Substring(0, record.Name.Length - 3);
		}

		private static string Id(XmlElement record)
		{
			return Text(record, "ListID") ?? Text(record, "TxnID");
		}

		private static XmlElement Find(XmlDocument co, string id)
		{
			foreach (XmlNode n in co.DocumentElement.ChildNodes)
			{
				if (n is XmlElement && Id((XmlElement)n) == id)
				{
					return (XmlElement)n;
				}
			}
			return null;
		}

		private static string NewId(XmlDocument co)
		{
			int next = int.Parse(co.DocumentElement.GetAttribute("next"));
			co.DocumentElement.SetAttribute("next", (next + 1).ToString());
			return (0x80000000L + next).ToString("X") + "-" + ((long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds);
		}

		private static void Stamp(XmlElement record)
		{
			XmlElement m = First(record, "TimeModified");
			m.InnerText = Now();
			XmlElement s = First(record, "EditSequence");
			s.InnerText = (long.Parse(s.InnerText) + 1).ToString();
		}

		// the full name of a list record: the parent's full name, a colon and its name
		private static void Name(XmlElement record, XmlDocument co)
		{
			XmlElement name = First(record, "Name");
			if (name == null)
			{
				return;
			}
			string full = name.InnerText;
			string parent = Text(First(record, "ParentRef") ?? record, "FullName");
			if (First(record, "ParentRef") != null && parent != null)
			{
				full = parent + ":" + full;
			}
			XmlElement f = First(record, "FullName");
			if (f == null)
			{
				f = co.CreateElement("FullName");
				record.InsertAfter(f, name);
			}
			f.InnerText = full;
		}

		// a line or aggregate given in an Add or Mod ("ItemLineAdd", "CashBackInfoAdd", "JournalDebitLine"; a JournalLineMod by its JournalLineType) becomes a returned one ("ItemLineRet") with its own id
		private static bool IsLine(string name)
		{
			return name.EndsWith("Add") || name.EndsWith("Mod") || name.EndsWith("Line");
		}

		private static XmlElement Line(XmlDocument co, XmlElement given)
		{
			string kind = given.Name == "JournalLineMod" ? "Journal" + Text(given, "JournalLineType") + "Line" : (given.Name.EndsWith("Line") ? given.Name : given.Name.Substring(0, given.Name.Length - 3));
			XmlElement line = co.CreateElement(kind + "Ret");
			string id = Text(given, "TxnLineID");
			Add(line, "TxnLineID", id == null || id == "-1" ? NewId(co) : id);
			foreach (XmlNode c in given.ChildNodes)
			{
				if (c is XmlElement && c.Name != "TxnLineID" && c.Name != "JournalLineType")
				{
					// the member lines of a group line are lines too
					line.AppendChild(IsLine(c.Name) ? Line(co, (XmlElement)c) : co.ImportNode(c, true));
				}
			}
			return line;
		}

		// a reference given by ListID or FullName is completed with the other, as returned records carry both
		private static void Resolve(XmlElement record, XmlDocument co)
		{
			foreach (XmlElement reference in record.SelectNodes(".//*[substring(name(), string-length(name()) - 2) = 'Ref']"))
			{
				string id = Text(reference, "ListID");
				string name = Text(reference, "FullName");
				XmlElement target = null;
				foreach (XmlNode n in co.DocumentElement.ChildNodes)
				{
					XmlElement r = n as XmlElement;
					if (r != null && Text(r, "ListID") != null && (id != null ? Text(r, "ListID") == id : Text(r, "FullName") == name))
					{
						target = r;
						break;
					}
				}
				if (target == null)
				{
					throw new Status(3140, "There is an invalid reference to \"" + (id ?? name) + "\" in " + reference.Name + ".");
				}
				reference.RemoveAll();
				Add(reference, "ListID", Text(target, "ListID"));
				Add(reference, "FullName", Text(target, "FullName") ?? Text(target, "Name") ?? "");
			}
		}

		private XmlElement Add(string kind, XmlElement given, XmlDocument co)
		{
			if (given == null)
			{
				throw new Status(3000, "The request has no " + kind + "Add element.");
			}
			bool list = IsList(kind);
			string name = Text(given, "Name");
			if (list && name != null)
			{
				foreach (XmlNode n in co.DocumentElement.ChildNodes)
				{
					if (n.Name == kind + "Ret" && Text((XmlElement)n, "Name") == name && Text(First((XmlElement)n, "ParentRef"), "FullName") == Text(First(given, "ParentRef"), "FullName"))
					{
						throw new Status(3100, "The name \"" + name + "\" of the list element is already in use.");
					}
				}
			}
			XmlElement record = co.CreateElement(kind + "Ret");
			string now = Now();
			Add(record, list ? "ListID" : "TxnID", NewId(co));
			Add(record, "TimeCreated", now);
			Add(record, "TimeModified", now);
			Add(record, "EditSequence", "1");
			if (!list)
			{
				Add(record, "TxnNumber", co.DocumentElement.GetAttribute("next"));
			}
			foreach (XmlNode c in given.ChildNodes)
			{
				if (c is XmlElement)
				{
					record.AppendChild(IsLine(c.Name) ? Line(co, (XmlElement)c) : co.ImportNode(c, true));
				}
			}
			Resolve(record, co);
			if (list)
			{
				Name(record, co);
				if (First(record, "IsActive") == null)
				{
					Add(record, "IsActive", "true");
				}
			}
			co.DocumentElement.AppendChild(record);
			return record;
		}

		private XmlElement Mod(string kind, XmlElement given, XmlDocument co)
		{
			if (given == null)
			{
				throw new Status(3000, "The request has no " + kind + "Mod element.");
			}
			string id = Text(given, "ListID") ?? Text(given, "TxnID");
			XmlElement record = id == null ? null : Find(co, id);
			if (record == null || Kind(record) != kind)
			{
				throw new Status(3120, "Object \"" + id + "\" specified in the request cannot be found.");
			}
			if (Text(given, "EditSequence") != Text(record, "EditSequence"))
			{
				throw new Status(3200, "The provided edit sequence \"" + Text(given, "EditSequence") + "\" is out-of-date.");
			}
			XmlElement stored = record;
			record = (XmlElement)stored.CloneNode(true);
			Dictionary<string, XmlNode> lastGiven = new Dictionary<string, XmlNode>();
			foreach (XmlNode c in given.ChildNodes)
			{
				if (!(c is XmlElement) || c.Name == "ListID" || c.Name == "TxnID" || c.Name == "EditSequence")
				{
					continue;
				}
				XmlNode value = IsLine(c.Name) ? Line(co, (XmlElement)c) : co.ImportNode(c, true);
				string set = value.Name.Replace("Group", "");
				XmlNode last;
				if (lastGiven.TryGetValue(set, out last))
				{
					record.InsertAfter(value, last);
				}
				else
				{
					// elements of a name that the Mod gives replace all the record's elements of that name, in the place
					// of the first; a transaction's lines and group lines are one set
					foreach (XmlElement old in All(record, null))
					{
						if (old.Name.Replace("Group", "") == set)
						{
							if (value.ParentNode == null)
							{
								record.InsertBefore(value, old);
							}
							record.RemoveChild(old);
						}
					}
					if (value.ParentNode == null)
					{
						record.AppendChild(value);
					}
				}
				lastGiven[set] = value;
			}
			Resolve(record, co);
			if (IsList(kind))
			{
				Name(record, co);
			}
			Stamp(record);
			co.DocumentElement.ReplaceChild(record, stored);
			return record;
		}

		// a custom field set on a list record or transaction: its DataExtRet of that owner and name is replaced
		private XmlElement DataExt(XmlElement given, XmlDocument co)
		{
			string id = Text(First(given, "ListObjRef") ?? given, "ListID") ?? Text(given, "TxnID");
			XmlElement record = id == null ? null : Find(co, id);
			if (record == null)
			{
				throw new Status(3120, "Object \"" + id + "\" specified in the request cannot be found.");
			}
			foreach (XmlElement old in All(record, "DataExtRet"))
			{
				if (Text(old, "OwnerID") == Text(given, "OwnerID") && Text(old, "DataExtName") == Text(given, "DataExtName"))
				{
					record.RemoveChild(old);
				}
			}
			XmlElement ext = co.CreateElement("DataExtRet");
			Add(ext, "OwnerID", Text(given, "OwnerID"));
			Add(ext, "DataExtName", Text(given, "DataExtName"));
			// Every custom field comes back as STR255TYPE, and a name that was never defined is
			// accepted. QuickBooks requires the field to be defined first and reports its defined
			// type.
			Add(ext, "DataExtType", "STR255TYPE");
			Add(ext, "DataExtValue", Text(given, "DataExtValue") ?? "");
			record.AppendChild(ext);
			return ext;
		}

		private void Delete(string type, XmlElement rq, XmlDocument co, XmlElement a)
		{
			string kind = Text(rq, type + "DelType");
			string idName = type == "List" ? "ListID" : "TxnID";
			string id = Text(rq, idName);
			XmlElement record = id == null ? null : Find(co, id);
			if (record == null || Kind(record) != kind)
			{
				throw new Status(3120, "Object \"" + id + "\" specified in the request cannot be found.");
			}
			// A list element is removed even while other records refer to it, unlike QuickBooks,
			// which refuses to delete one in use.
			co.DocumentElement.RemoveChild(record);
			XmlElement deleted = First(co.DocumentElement, "Deleted");
			if (deleted == null)
			{
				deleted = (XmlElement)co.DocumentElement.AppendChild(co.CreateElement("Deleted"));
			}
			XmlElement entry = (XmlElement)deleted.AppendChild(co.CreateElement(type + "DeletedRet"));
			Add(entry, type + "DelType", kind);
			Add(entry, idName, id);
			Add(entry, "TimeCreated", Text(record, "TimeCreated"));
			Add(entry, "TimeDeleted", Now());
			Add(entry, type == "List" ? "FullName" : "RefNumber", Text(record, type == "List" ? "FullName" : "RefNumber") ?? "");
			Add(a, type + "DelType", kind);
			Add(a, idName, id);
			Add(a, "TimeDeleted", Now());
			if (type == "List")
			{
				Add(a, "FullName", Text(record, "FullName") ?? "");
			}
			else if (Text(record, "RefNumber") != null)
			{
				Add(a, "RefNumber", Text(record, "RefNumber"));
			}
		}

		// the deletions of the kinds asked for, in the deleted-date range
		private void Deleted(string type, XmlElement rq, XmlDocument co, XmlElement a)
		{
			List<string> kinds = All(rq, type + "DelType").ConvertAll(e => e.InnerText);
			XmlElement range = First(rq, "DeletedDateRangeFilter") ?? rq;
			foreach (XmlElement entry in co.DocumentElement.SelectNodes("Deleted/" + type + "DeletedRet"))
			{
				if ((kinds.Count == 0 || kinds.Contains(Text(entry, type + "DelType"))) && InRange(Text(entry, "TimeDeleted"), Text(range, "FromDeletedDate"), Text(range, "ToDeletedDate")))
				{
					a.AppendChild(Import(a, entry));
				}
			}
			if (!a.HasChildNodes)
			{
				throw new Status(1, "A query request did not find a matching object in the company file.");
			}
		}

		// the records that refer to the merged-from element refer to the merged-to one, which then stays alone
		private void Merge(XmlElement rq, XmlDocument co, XmlElement a)
		{
			string kind = Text(rq, "ListMergeType");
			XmlElement from = First(rq, "MergeFrom") ?? rq;
			XmlElement to = First(rq, "MergeTo") ?? rq;
			XmlElement fromRecord = Find(co, Text(from, "ListID") ?? "");
			XmlElement toRecord = Find(co, Text(to, "ListID") ?? "");
			if (fromRecord == null || toRecord == null || Kind(fromRecord) != kind || Kind(toRecord) != kind)
			{
				throw new Status(3120, "An object specified in the merge cannot be found.");
			}
			if (Text(from, "EditSequence") != Text(fromRecord, "EditSequence") || Text(to, "EditSequence") != Text(toRecord, "EditSequence"))
			{
				throw new Status(3200, "The provided edit sequence is out-of-date.");
			}
			string fromId = Text(fromRecord, "ListID");
			foreach (XmlElement reference in co.DocumentElement.SelectNodes("//*[ListID='" + fromId + "']"))
			{
				if (reference.Name.EndsWith("Ref"))
				{
					First(reference, "ListID").InnerText = Text(toRecord, "ListID");
					XmlElement full = First(reference, "FullName");
					if (full != null)
					{
						full.InnerText = Text(toRecord, "FullName") ?? full.InnerText;
					}
				}
			}
			co.DocumentElement.RemoveChild(fromRecord);
			Stamp(toRecord);
			Add(a, "ListMergeType", kind);
			XmlElement merged = a.OwnerDocument.CreateElement("MergeTo");
			Add(merged, "ListID", Text(toRecord, "ListID"));
			Add(merged, "EditSequence", Text(toRecord, "EditSequence"));
			a.AppendChild(merged);
		}

		private void Host(XmlElement a)
		{
			XmlElement h = a.OwnerDocument.CreateElement("HostRet");
			// These are fixed values whatever the company file, where QuickBooks reports its own
			// product, version and file mode.
			Add(h, "ProductName", "Accounting host stand-in");
			Add(h, "MajorVersion", "13");
			Add(h, "MinorVersion", "0");
			Add(h, "Country", "US");
			foreach (string v in new string[] { "1.0", "1.1", "2.0", "2.1", "3.0", "4.0", "4.1", "5.0", "6.0", "7.0", "8.0", "9.0", "10.0", "11.0", "12.0", "13.0" })
			{
				Add(h, "SupportedQBXMLVersion", v);
			}
			Add(h, "IsAutomaticLogin", "false");
			Add(h, "QBFileMode", "SingleUser");
			a.AppendChild(h);
		}

		private void Company(XmlElement rq, XmlDocument co, XmlElement a)
		{
			XmlElement c = a.OwnerDocument.CreateElement("CompanyRet");
			Add(c, "IsSampleCompany", "false");
			Add(c, "CompanyName", co.DocumentElement.GetAttribute("name"));
			// the company's address, where the company file gives one
			if (First(co.DocumentElement, "Address") != null)
			{
				c.AppendChild(Import(a, First(co.DocumentElement, "Address")));
			}
			foreach (XmlElement ext in co.DocumentElement.SelectNodes("CompanyDataExt/DataExtRet"))
			{
				if (All(rq, "OwnerID").Exists(o => o.InnerText == Text(ext, "OwnerID")))
				{
					c.AppendChild(Import(a, ext));
				}
			}
			a.AppendChild(c);
		}

		private void Query(string kind, XmlElement rq, XmlDocument co, XmlElement a)
		{
			List<XmlElement> found = new List<XmlElement>();
			string iterator = rq.GetAttribute("iterator");
			if (iterator == "Continue" || iterator == "Stop")
			{
				string itId = rq.GetAttribute("iteratorID");
				if (!iterators.ContainsKey(itId))
				{
					throw new Status(3000, "The iterator \"" + itId + "\" is not valid.");
				}
				KeyValuePair<List<string>, int> it = iterators[itId];
				iterators.Remove(itId);
				if (iterator == "Stop")
				{
					return;
				}
				Page(it.Key, it.Value, rq, co, a, itId);
				return;
			}
			foreach (XmlNode n in co.DocumentElement.ChildNodes)
			{
				XmlElement r = n as XmlElement;
				if (r != null && r.Name.EndsWith("Ret") && (Kind(r) == kind || (kind == "Item" && Kind(r).StartsWith("Item"))) && Matches(r, rq))
				{
					found.Add(r);
				}
			}
			List<string> ids = found.ConvertAll(Id);
			if (iterator == "Start")
			{
				Page(ids, 0, rq, co, a, "{" + Guid.NewGuid().ToString() + "}");
				return;
			}
			int max = int.Parse(Text(rq, "MaxReturned") ?? "0");
			if (max > 0 && ids.Count > max)
			{
				ids.RemoveRange(max, ids.Count - max);
			}
			Output(ids, rq, co, a);
		}

		private void Page(List<string> ids, int start, XmlElement rq, XmlDocument co, XmlElement a, string itId)
		{
			int max = int.Parse(Text(rq, "MaxReturned") ?? "0");
			int count = max > 0 ? Math.Min(max, ids.Count - start) : ids.Count - start;
			int remaining = ids.Count - start - count;
			if (remaining > 0)
			{
				iterators[itId] = new KeyValuePair<List<string>, int>(ids, start + count);
			}
			a.SetAttribute("iteratorRemainingCount", remaining.ToString());
			a.SetAttribute("iteratorID", itId);
			Output(ids.GetRange(start, count), rq, co, a);
		}

		private void Output(List<string> ids, XmlElement rq, XmlDocument co, XmlElement a)
		{
			bool lines = Text(rq, "IncludeLineItems") == "true" || Text(rq, "IncludeLineItems") == "1";
			List<string> only = All(rq, "IncludeRetElement").ConvertAll(e => e.InnerText);
			List<string> owners = All(rq, "OwnerID").ConvertAll(e => e.InnerText);
			foreach (string id in ids)
			{
				XmlElement r = Find(co, id);
				if (r == null)
				{
					continue;
				}
				XmlElement copy = (XmlElement)Import(a, r);
				List<XmlNode> drop = new List<XmlNode>();
				foreach (XmlNode c in copy.ChildNodes)
				{
					bool line = c.Name.Contains("Line") && c.Name.EndsWith("Ret");
					if ((line && !lines && !IsList(Kind(r))) || (c.Name == "DataExtRet" && !owners.Contains(Text((XmlElement)c, "OwnerID"))) || (only.Count > 0 && !only.Contains(c.Name) && c.Name != "DataExtRet"))
					{
						drop.Add(c);
					}
				}
				foreach (XmlNode c in drop)
				{
					copy.RemoveChild(c);
				}
				a.AppendChild(copy);
			}
			if (ids.Count == 0)
			{
				throw new Status(1, "A query request did not find a matching object in the company file.");
			}
		}

		// the filters of a query
		private static bool Matches(XmlElement r, XmlElement rq)
		{
			List<string> ids = All(rq, "ListID").ConvertAll(e => e.InnerText);
			ids.AddRange(All(rq, "TxnID").ConvertAll(e => e.InnerText));
			List<string> names = All(rq, "FullName").ConvertAll(e => e.InnerText);
			List<string> refs = All(rq, "RefNumber").ConvertAll(e => e.InnerText);
			if (ids.Count + names.Count + refs.Count > 0)
			{
				return ids.Contains(Id(r)) || names.Contains(Text(r, "FullName") ?? Text(r, "Name")) || refs.Contains(Text(r, "RefNumber"));
			}
			string active = Text(rq, "ActiveStatus") ?? "ActiveOnly";
			if (First(r, "IsActive") != null && active != "All" && (Text(r, "IsActive") == "true") != (active == "ActiveOnly"))
			{
				return false;
			}
			XmlElement modified = First(rq, "ModifiedDateRangeFilter") ?? rq;
			if (!InRange(Text(r, "TimeModified"), Text(modified, "FromModifiedDate"), Text(modified, "ToModifiedDate")))
			{
				return false;
			}
			XmlElement txnDate = First(rq, "TxnDateRangeFilter") ?? rq;
			if ((Text(txnDate, "FromTxnDate") != null || Text(txnDate, "ToTxnDate") != null) && (Text(r, "TxnDate") == null || !InRange(Text(r, "TxnDate"), Text(txnDate, "FromTxnDate"), Text(txnDate, "ToTxnDate"))))
			{
				return false;
			}
			XmlElement nameFilter = First(rq, "NameFilter");
			if (nameFilter != null && !Like(Text(r, "FullName") ?? Text(r, "Name"), Text(nameFilter, "MatchCriterion"), Text(nameFilter, "Name")))
			{
				return false;
			}
			XmlElement nameRange = First(rq, "NameRangeFilter");
			string recordName = Text(r, "FullName") ?? Text(r, "Name") ?? "";
			if (nameRange != null && (string.Compare(recordName, Text(nameRange, "FromName") ?? "", StringComparison.OrdinalIgnoreCase) < 0 || (Text(nameRange, "ToName") != null && string.Compare(recordName, Text(nameRange, "ToName"), StringComparison.OrdinalIgnoreCase) > 0)))
			{
				return false;
			}
			XmlElement refFilter = First(rq, "RefNumberFilter");
			if (refFilter != null && !Like(Text(r, "RefNumber"), Text(refFilter, "MatchCriterion"), Text(refFilter, "RefNumber")))
			{
				return false;
			}
			if (!Refers(r, First(rq, "EntityFilter"), "EntityRef", "CustomerRef", "VendorRef", "PayeeEntityRef", "EmployeeRef") || !Refers(r, First(rq, "AccountFilter"), "AccountRef") || !Refers(r, First(rq, "CurrencyFilter"), "CurrencyRef"))
			{
				return false;
			}
			XmlElement balance = First(rq, "TotalBalanceFilter");
			if (balance != null)
			{
				decimal have = decimal.Parse(Text(r, "TotalBalance") ?? Text(r, "Balance") ?? "0", CultureInfo.InvariantCulture);
				int cmp = have.CompareTo(decimal.Parse(Text(balance, "Amount"), CultureInfo.InvariantCulture));
				switch (Text(balance, "Operator"))
				{
					case "LessThan": return cmp < 0;
					case "LessThanEqual": return cmp <= 0;
					case "Equal": return cmp == 0;
					case "GreaterThan": return cmp > 0;
					default: return cmp >= 0;
				}
			}
			return true;
		}

		private static bool InRange(string value, string from, string to)
		{
			// an empty end is no bound
			if (string.IsNullOrEmpty(from) && string.IsNullOrEmpty(to))
			{
				return true;
			}
			DateTime v = DateTime.Parse(value, CultureInfo.InvariantCulture);
			return (string.IsNullOrEmpty(from) || v >= DateTime.Parse(from, CultureInfo.InvariantCulture)) && (string.IsNullOrEmpty(to) || v <= DateTime.Parse(to, CultureInfo.InvariantCulture).AddDays(to.Length <= 10 ? 1 : 0));
		}

		private static bool Like(string value, string criterion, string pattern)
		{
			if (value == null)
			{
				return false;
			}
			value = value.ToLowerInvariant();
			pattern = (pattern ?? "").ToLowerInvariant();
			switch (criterion)
			{
				case "StartsWith": return value.StartsWith(pattern);
				case "EndsWith": return value.EndsWith(pattern);
				default: return value.Contains(pattern);
			}
		}

		// with a filter given, the record (or one of its lines) refers to the named list element in one of the references ending so
		private static bool Refers(XmlElement r, XmlElement filter, params string[] endings)
		{
			if (filter == null)
			{
				return true;
			}
			List<string> ids = All(filter, "ListID").ConvertAll(e => e.InnerText);
			List<string> names = All(filter, "FullName").ConvertAll(e => e.InnerText);
			foreach (XmlElement e in r.GetElementsByTagName("*"))
			{
				foreach (string ending in endings)
				{
					if (e.Name.EndsWith(ending) && (ids.Contains(Text(e, "ListID")) || names.Contains(Text(e, "FullName"))))
					{
						return true;
					}
				}
			}
			return false;
		}
	}
}
