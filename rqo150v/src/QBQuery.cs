using System;
using System.Collections;
namespace rqo150v
{
	///Builds qbXML query requests, including iterator requests, and parses the returned records.
	internal sealed class QBQuery : QBConnection {
		internal int queryType;
		private string queryTypeName;
		private int maxReturned;
		private int requestMode;
		private string lastRequest;
		private string lastResponse;
		protected internal ArrayList results;
		//-----------------------------------------
		//Utility Functions
		//-----------------------------------------
		internal void Reset() {
			//Reset the shared members.
			requestMode = 0;
			lastRequest = "";
			lastResponse = "";
			iterateResults = true;
			iteratorId = "";
			rawSearchXml = "";
			iteratorRemainingCount = 0;
			refNumberCaseSensitive = false;
			includeLinkedTxns = false;
			includeLineItems = true;
			queryType = 0;
			maxReturned = 0;
			queryTypeName = "";
			findWithChildren = false;
			results = new ArrayList();
			criteria = new QBSearchCriteria();
			retrieveNamesOnly = false;
			includeComponentLineItems = true;
			stopIterator = false;
			fullRequest = true;
		}
		public QBQuery(object source,object parent):base(parent) {
			// The source is kept only when it is an IQueryOwner, and anything else is ignored; a() then
			// sets all state to its defaults.
			Object tempObject; tempObject = source; bool check=(!(tempObject is IQueryOwner)); if (!check) owner = (IQueryOwner)tempObject;
			Reset();
		}
		internal QBSearchCriteria criteria = new QBSearchCriteria();
		private bool refNumberCaseSensitive = false;
		private bool includeLinkedTxns = false;
		private bool includeLineItems = true;
		private bool findWithChildren = false;
		private bool iterateResults = true;
		private int iteratorRemainingCount = 0;
		private string iteratorId = "";
		private string includeRetElements = "";
		private string rawSearchXml = "";
		bool retrieveNamesOnly = false;
		bool includeComponentLineItems = true;
		bool stopIterator = false;
		bool fullRequest = true;
		private string txnDateRangeFilterName = "TxnDateRangeFilter";
		private string modifiedDateRangeFilterName = "ModifiedDateRangeFilter";
		public void SetIteratorId(string value) { iteratorId = value; }
		public void SetIteratorRemainingCount(int value) { iteratorRemainingCount = value; }
		public void SetIncludeLinkedTxns(bool value) { includeLinkedTxns = value; }
		public void SetIncludeLineItems(bool value) { includeLineItems = value; }
		public void SetQueryType(int value) { queryType = value; }
		public void SetMaxReturned(int value) { maxReturned = value; }
		public void SetIterateResults(bool value) { iterateResults = value; }
		public void SetQueryTypeName(string value) { queryTypeName = value; }
		public void SetRetrieveNamesOnly(bool value) { retrieveNamesOnly = value; }
		public void SetRequestMode(int value) {
			bool valid = (value == 1 || value == 0);
			if (!valid) throw new RequestException(832,"Invalid request mode.");
			requestMode = value;
		}
		public string IteratorId() { string result = (iteratorId); return (result); }
		public int IteratorRemainingCount() { int result = (iteratorRemainingCount); return (result); }
		public bool IncludeLineItems() { bool result = (includeLineItems); return (result); }
		public int MaxReturned() { int result = (maxReturned); return (result); }
		public ArrayList Results() { ArrayList result = (results); return (result); }
		public bool IterateResults() { bool result = (iterateResults); return (result); }
		public QBSearchCriteria Criteria() { QBSearchCriteria result = (criteria); return (result); }
		public bool RetrieveNamesOnly() { bool result = (retrieveNamesOnly); return (result); }
		public bool IncludeComponentLineItems() { bool result = (includeComponentLineItems); return (result); }
		//-----------------------------------------
		private void ValidateQueryType() {
			switch (queryType) {
				case 0:
					throw new RequestException(201,"QueryType must be specified prior to search.");
				case 22:
					if (!(IsVersionAtLeast("4.0"))) throw new RequestException(752,"QBXMLVersion must be 4.0 or greater for a Price Level search.");
					break;
				case 14:
					if (!(IsVersionAtLeast("2.1"))) throw new RequestException(752,"QBXMLVersion must be 2.1 or greater for a Sales Order search.");
					break;
				case 20: case 21: case 32: case 34: case 36: case 37: case 38: case 40: case 41: case 42:
					if (!(IsVersionAtLeast("2.0"))) throw new RequestException(752,"QBXMLVersion must be 2.0 or greater for this QueryType.");
					break;
				case 33:
					if (!(IsVersionAtLeast("5.0"))) throw new RequestException(752,"QBXMLVersion must be 5.0 or greater for an Item Assemblies Can Build search.");
					break;
				case 16: case 35:
					if (!(IsVersionAtLeast("1.1"))) throw new RequestException(752,"QBXMLVersion must be 1.1 or greater for this QueryType.");
					break;
				case 39:
					if (!(IsVersionAtLeast("3.0"))) throw new RequestException(752,"QBXMLVersion must be 3.0 or greater for this QueryType.");
					break;
				case 43:
					if (!(IsVersionAtLeast("6.0"))) throw new RequestException(752,"QBXMLVersion must be 6.0 or greater for this QueryType.");
					break;
			}
		}
		//-----------------------------------------
		private bool UseIteratorStart() {
			bool result;
			// The base flag can force an iterator start whatever the version, but only when paging
			// is on, MaxReturned is positive and no single reference number is being looked up.
			bool check = !base.IsPointOfSale() || !IterateResults() || MaxReturned() <= 0 || !criteria.RefNumber().Equals("");
			if (!check) {
				result = true;
			} else {
				// Otherwise an iterator needs version 5.0 or later; the listed query types never
				// start an iterator on this path.
				check = !(IsVersionAtLeast("5.0")) || !iterateResults || MaxReturned() <= 0 || !criteria.RefNumber().Equals("");
				if (!check) {
					switch (queryType) {
						case 2:
						case 19:
						case 22:
						case 23:
						case 24:
						case 25:
						case 26:
						case 27:
						case 28:
						case 29:
						case 30:
						case 31:
						case 32:
						case 33:
						case 34:
						case 35:
						case 36:
						case 38:
						case 42:
							result = false;
							break;
						default:
							result = true;
							break;
					}
				} else {
					result = false;
				}
			}
			return result;
		}
		//-----------------------------------------
		public string BuildRequest() {
			ValidateQueryType();
			// Starting a new search clears any earlier iterator state, so ContinueSearch cannot continue a
			// stale iterator.
			iteratorId = "";
			iteratorRemainingCount = 0;
			// When fullRequest is false, only the bare query element is produced, with no envelope
			// from k(3) or base.i(), so callers can embed it in their own request.
			string request = fullRequest ? EnvelopeStart(3):"";
			request += "<"+GetRequestName();
			//----------
			bool check = !UseIteratorStart();
			if (!check) request += " iterator=\"Start\"";
			request += ">";
			// Raw search XML replaces every generated filter, including IncludeRetElement and
			// OwnerID.
			check = (rawSearchXml.Length != 0);
			if (!check) {
				//----------
				check = (queryType != 15);
				if (!check) {
					request += BuildTimeTrackingQuery();
				} else {
					check = (queryType != 43);
					if (!check) {
						request += BuildVehicleMileageQuery();
					} else {
						check = !IsListQuery();
						if (!check) {
							request += BuildListQuery();
						} else {
							check = !IsTransactionQuery();
							if (!check) {
								request += BuildTxnQuery();
							} else {
								request += BuildOtherQuery();
							}
						}	
					}
				}
				//----------
				check = !(IsVersionAtLeast("4.0") && !retrieveNamesOnly && includeRetElements.Length > 0 && SupportsIncludeRetElement());
				if (!check) {
					string[] elements; elements = TextHelper.Split(includeRetElements,",");
					check = elements == null;
					if (!check) {
						bool hasListId = false;
						for (int index = 0; index < elements.Length; index++) {
							check = !(CompareNames(elements[index],"ListID")==0);
							if (!check) hasListId = true;
							request += "<IncludeRetElement>"+XmlPathDocument.Escape(elements[index])+"</IncludeRetElement>";
						}
						// ListID is always added to the IncludeRetElement list, because the parser
						// needs an ID to keep each record in step.
						check = hasListId;
						if (!check) request+="<IncludeRetElement>ListID</IncludeRetElement>";
					}
				}
				//----------
				check = !(IsVersionAtLeast("2.0") && !base.IsOnlineEdition() && !retrieveNamesOnly);
				if (!check) {
					//The following are owner instance queries.
					if (!(queryType==15 || queryType==100 || queryType==101 || queryType==22 || queryType==23 || queryType==24 || queryType==25 || queryType==26 || queryType==27 || queryType==28 || queryType==29 || queryType==30 || queryType==31 || queryType==34 || queryType==38 || queryType==32 || queryType==33 || queryType==35 || queryType==36 || queryType==43)) {
						request += "<OwnerID>0</OwnerID>";						
					}
				}
			} else {
				request += rawSearchXml;
			}
			request += "</"+GetRequestName()+">";
			request += fullRequest ? base.EnvelopeEnd():"";
			return request;
		}
		// compares two element names, without regard to case; 0 when they are the same
		private static int CompareNames(string name,string other) {
			return string.Compare(name,other,StringComparison.OrdinalIgnoreCase);
		}
		private bool SupportsIncludeRetElement() {
			bool result;
			bool check = !(queryType == 0);
			if (!check) {
				result = false;
			} else {
				// Types 1 to 43 support it, except 33 (ItemAssembliesCanBuild).
				check = !(queryType >= 1 && queryType <= 43 && queryType != 33);
				if (!check) {
					result = true;
				} else {
					// Report and generic types (100 and 101) support IncludeRetElement only when a
					// type name is set and it is not one of the listed report or special names.
					check = (queryType != 100 && queryType != 101) || queryTypeName.Length <= 0 || queryTypeName.Equals("AgingReport") || queryTypeName.Equals("BarCode") || queryTypeName.Equals("BudgetSummaryReport") || queryTypeName.Equals("CustomDetailReport") || queryTypeName.Equals("CustomSummaryReport") || queryTypeName.Equals("DataEventRecoveryInfo") || queryTypeName.Equals("Form1099CategoryAccountMapping") || queryTypeName.Equals("GeneralSummaryReport") || queryTypeName.Equals("ItemAssembliesCanBuild") || queryTypeName.Equals("JobReport") || queryTypeName.Equals("PayrollDetailReport") || queryTypeName.Equals("PayrollSummaryReport") || queryTypeName.Equals("TimeReport");
					if (!check) {
						result = true;
					} else {
						result = false;
					}
				}
			}
			return result;
		}
		//-----------------------------------------
		/// See FHf.
		public void Search() {
			bool check = !(criteria == null);
			if (!check) throw new RequestException(201,"You must set the SearchCriteria.");
			lastRequest = BuildRequest();
			// In request mode 1 the request is only built and stored in lastRequest, and nothing
			// is sent; in mode 0 it is sent and the response is parsed.
			check = (requestMode == 1);
			if (!check) {
				string response; response = base.SendRequest(lastRequest);
				TraceStatus("Parsing XML Response.");
				ParseResponse(response);
				lastResponse=response;
			}
		}
		//-----------------------------------------
		private string GetObjectName() {
			string result;
			int type = queryType;
			switch (type) {
				case 12: result = ("Customer"); break;
				case 1: result = ("Vendor"); break;
				case 2: result = ("Employee"); break;
				case 3: result = ("Bill"); break;
				case 4: result = ("Invoice"); break;
				case 7: result = ("SalesReceipt"); break;
				case 8: result = ("PurchaseOrder"); break;
				case 5: result = ("CreditMemo"); break;
				case 6: result = ("VendorCredit"); break;
				case 9: result = ("Check"); break;
				case 10: result = ("CreditCardCredit"); break;
				case 11: result = ("CreditCardCharge"); break;
				case 13: result = ("Estimate"); break;
				case 14: result = ("SalesOrder"); break;
				case 15: result = ("TimeTracking"); break;
				case 16: result = ("ReceivePayment"); break;
				case 17: result = ("JournalEntry"); break;
				case 19: result = ("Account"); break;
				case 20: result = ("Deposit"); break;
				case 21: result = ("InventoryAdjustment"); break;
				case 22: result = ("PriceLevel"); break;
				case 18:
					// For items the subtype picks the element name; an unknown subtype falls back
					// to queryTypeName.
					type = criteria.ItemType();
					switch(type) {
						case 0: result=("Item"); break;
						case 1: result=("ItemService"); break;
						case 2: result=("ItemInventory"); break;
						case 3: result=("ItemNonInventory"); break;
						case 4: result=("ItemPayment"); break;
						case 5: result=("ItemDiscount"); break;
						case 6: result=("ItemSalesTax"); break;
						case 7: result=("ItemSubtotal"); break;
						case 8: result=("ItemOtherCharge"); break;
						case 9: result=("ItemInventoryAssembly"); break;
						case 10: result=("ItemGroup"); break;
						case 11: result=("ItemSalesTaxGroup"); break;
						default: result=(queryTypeName); break;
					}
					break;
				case 23: result = ("Class"); break;
				case 24: result = ("CustomerType"); break;
				case 25: result = ("JobType"); break;
				case 26: result = ("PaymentMethod"); break;
				case 27: result = ("PayrollItemWage"); break;
				case 28: result = ("SalesTaxCode"); break;
				case 29: result = ("ShipMethod"); break;
				case 30: result = ("SalesRep"); break;
				case 31: result = ("VendorType"); break;
				case 32: result = ("BillToPay"); break;
				case 33: result = ("ItemAssembliesCanBuild"); break;
				case 34: result = ("ListDeleted"); break;
				case 35: result = ("Preferences"); break;
				case 36: result = ("ReceivePaymentToDeposit"); break;
				case 37: result = ("SalesTaxPaymentCheck"); break;
				case 38: result = ("TxnDeleted"); break;
				case 39: result = ("ItemReceipt"); break;
				case 40: result = ("BillPaymentCheck"); break;
				case 41: result = ("BillPaymentCreditCard"); break;
				case 42: result = ("Charge"); break;
				case 43: result = ("VehicleMileage"); break;
				default: result = (queryTypeName); break;
			}
			return result;
		}
		private string GetRetElementName() {
			string result;
			bool check = (queryType == 18);
			if (!check) {
				result = GetObjectName()+"Ret";
			} else {
				// The wildcard form is recognised by the parser's U and LacksRetElement, not sent
				// to the server.
				result = "Item*Ret";
			}
			return result;
		}
		private string GetRequestName() {
			string result = (GetObjectName()+"QueryRq"); return (result);
		}		
		//-----------------------------------------
		//These 2 functions return true if the user should be allowed to specify FullName or RefNumberRangeFilter for this query.
		internal bool IsListQuery() {
			bool result = (queryType == 12 || queryType == 1 || queryType == 2 || queryType == 101/*i.e. ListID+FullName reports only*/ || queryType == 18 || queryType == 22 || queryType == 23 || queryType == 24 || queryType == 25 
				|| queryType == 26 || queryType == 27 || queryType == 28 || queryType == 29 || queryType == 30 || queryType == 31 || queryType == 19);
			return (result);
		}
		//-----------------------------------------
		internal bool IsTransactionQuery() {
			bool result;
			switch (queryType) {
				case 3: case 4: case 5: case 6: case 7: case 8: case 9: case 10: case 11: case 13: case 14: case 16: 
				case 17: case 20: case 21: case 37: case 39: case 40: case 41: case 42: case 100/*i.e. Transaction reports only*/: result = (true); break;
				default: result = (false); break;
			}
			return result;
		}
		//-----------------------------------------
		private string BuildModifiedDateFilter() {
			string filter = "";
			bool check = !criteria.FromModifiedDate().Equals("") || !criteria.ToModifiedDate().Equals("");
			if (check) {
				filter += "<"+modifiedDateRangeFilterName+">";
				check = !criteria.FromModifiedDate().Equals("");
				if (check) {
					filter += "<FromModifiedDate>"+criteria.FromModifiedDate()+"</FromModifiedDate>";
				}
				check = !criteria.ToModifiedDate().Equals("");
				if (check) {
					filter += "<ToModifiedDate>"+criteria.ToModifiedDate()+"</ToModifiedDate>";
				}
				filter += "</"+modifiedDateRangeFilterName+">";
			}	
			return filter;
		}
		private string BuildTxnDateFilter() {
			string filter = "";
			bool check = !criteria.FromTxnDate().Equals("") || !criteria.ToTxnDate().Equals("");
			if (check) {
				filter += "<"+txnDateRangeFilterName+">";
				check = !criteria.FromTxnDate().Equals("");
				if (check) {
					filter += "<FromTxnDate>"+criteria.FromTxnDate()+"</FromTxnDate>";
				}
				check = !criteria.ToTxnDate().Equals("");
				if (check) {
					filter += "<ToTxnDate>"+criteria.ToTxnDate()+"</ToTxnDate>";
				}
				filter += "</"+txnDateRangeFilterName+">";
			}	
			return filter;
		}
		//-----------------------------------------
		private string BuildTimeTrackingQuery() {  //TimeTracking
			string query = "";
			bool check = (maxReturned == 0);
			if (!check) query += "<MaxReturned>"+maxReturned+"</MaxReturned>";
			query+=BuildModifiedDateFilter();
			query+=BuildTxnDateFilter();
			check = !criteria.EntityFullName().Equals("");
			if (check) {
				query+="<TimeTrackingEntityFilter><FullName>"+XmlPathDocument.Escape(criteria.EntityFullName())+"</FullName></TimeTrackingEntityFilter>";
			}
			check = !criteria.EntityListId().Equals("");
			if (check) {
				query+="<TimeTrackingEntityFilter><ListID>"+XmlPathDocument.Escape(criteria.EntityListId())+"</ListID></TimeTrackingEntityFilter>";
			}
			return query;
		}
		//-----------------------------------------
		private string BuildVehicleMileageQuery() {  //VehicleMileage
			string query = "";
			bool check = (maxReturned == 0);
			if (!check) query += "<MaxReturned>"+maxReturned+"</MaxReturned>";
			query+=BuildModifiedDateFilter();
			query+=BuildTxnDateFilter();
			return query;
		}
		//-----------------------------------------
		private string BuildListQuery() {
			string query = "";
			bool check = (maxReturned == 0);
			if (!check) query += "<MaxReturned>"+maxReturned+"</MaxReturned>";
			// The values 1, 2 and 3 are exclusive, so at most one ActiveStatus element is written.
			check = !(criteria.ActiveStatus()==1/*ActiveOnly*/);
			if (!check) {
				query+="<ActiveStatus>ActiveOnly</ActiveStatus>";
			}
			check = !(criteria.ActiveStatus()==2/*InactiveOnly*/);
			if (!check) {
				query+="<ActiveStatus>InactiveOnly</ActiveStatus>";
			}
			check = !(criteria.ActiveStatus()==3/*All*/);
			if (!check) {
				query+="<ActiveStatus>All</ActiveStatus>";
			}
			check = criteria.FromModifiedDate().Equals("");
			if (!check) {
				query+="<FromModifiedDate>"+criteria.FromModifiedDate()+"</FromModifiedDate>";
			}
			check = criteria.ToModifiedDate().Equals("");
			if (!check) {
				query+="<ToModifiedDate>"+criteria.ToModifiedDate()+"</ToModifiedDate>";
			}
			// Only the first set name filter is used, in the order Contains, StartsWith, EndsWith,
			// then range; later ones are ignored.
			check = criteria.NameContains().Equals("");
			if (!check) {
				query+="<NameFilter><MatchCriterion>Contains</MatchCriterion><Name>"+XmlPathDocument.Escape(criteria.NameContains())+"</Name></NameFilter>";
			} else {
				check = criteria.NameStartsWith().Equals("");
				if (!check) {
					query+="<NameFilter><MatchCriterion>StartsWith</MatchCriterion><Name>"+XmlPathDocument.Escape(criteria.NameStartsWith())+"</Name></NameFilter>";
				} else {
					check = criteria.NameEndsWith().Equals("");
					if (!check) {
						query+="<NameFilter><MatchCriterion>EndsWith</MatchCriterion><Name>"+XmlPathDocument.Escape(criteria.NameEndsWith())+"</Name></NameFilter>";
					} else {
						check = criteria.FromName().Equals("") && criteria.ToName().Equals("");
						if (!check) {
							query+="<NameRangeFilter>";
							check = criteria.FromName().Equals("");
							if (!check) {
								query+="<FromName>"+XmlPathDocument.Escape(criteria.FromName())+"</FromName>";
							}
							check = criteria.ToName().Equals("");
							if (!check) {
								query+="<ToName>"+XmlPathDocument.Escape(criteria.ToName())+"</ToName>";
							}
							query+="</NameRangeFilter>";
						}
					}
				}
			}
			check = !(queryType == 19);
			if (!check) {
				check = criteria.AccountType() == 0;
				if (!check) {
					query+="<AccountType>"+criteria.AccountTypeName()+"</AccountType>";
				}
			}
			check = !IsVersionAtLeast("8.0");
			if (!check) {
				check = !(criteria.CurrencyId().Length > 0);
				if (!check) {
					query+="<CurrencyFilter><ListID>"+XmlPathDocument.Escape(criteria.CurrencyId())+"</ListID></CurrencyFilter>";
				} else {
					check = !(criteria.CurrencyName().Length > 0);
					if (!check) {
						query+="<CurrencyFilter><FullName>"+XmlPathDocument.Escape(criteria.CurrencyName())+"</FullName></CurrencyFilter>";
					}
				}
			}
			check = !(queryType == 12 || queryType == 1);
			if (!check) {
				// This throws when more than one of the three balance values is set.
				check = (criteria.MinTotalBalance().Length > 0 ? 1 : 0) + (criteria.MaxTotalBalance().Length > 0 ? 1 : 0) + (criteria.TotalBalance().Length > 0 ? 1 : 0) < 2;
				if (!check) throw (new RequestException(501,"Only one of TotalBalanceMinimum, TotalBalanceMaximum and TotalBalance may be specified"));
				check = !(criteria.MinTotalBalance().Length > 0);
				if (!check) {
					query+="<TotalBalanceFilter><Operator>GreaterThanEqual</Operator><Amount>"+criteria.MinTotalBalance()+"</Amount></TotalBalanceFilter>";
				}
				check = !(criteria.MaxTotalBalance().Length > 0);
				if (!check) {
					query+="<TotalBalanceFilter><Operator>LessThanEqual</Operator><Amount>"+criteria.MaxTotalBalance()+"</Amount></TotalBalanceFilter>";
				}
				check = !(criteria.TotalBalance().Length > 0);
				if (!check) {
					query+="<TotalBalanceFilter><Operator>Equal</Operator><Amount>"+criteria.TotalBalance()+"</Amount></TotalBalanceFilter>";
				}
			}
			// In names-only mode this adds ListID, FullName and Name, on top of any
			// IncludeRetElement list that ma adds, though ma skips its own list in names-only
			// mode.
			check = !(retrieveNamesOnly && IsVersionAtLeast("4.0"));  //We need to be smart about sending ListID and FullName.
			if (!check) {
				query+="<IncludeRetElement>ListID</IncludeRetElement>"; //Don't translate.
				query+="<IncludeRetElement>FullName</IncludeRetElement>"; //Don't translate.
				query+="<IncludeRetElement>Name</IncludeRetElement>"; //Don't translate.
			}
			return query;
		}
		//-----------------------------------------
		private string BuildTxnQuery() {
			string query = "";
			//----------
			bool check = !criteria.RefNumber().Equals("");
			if (!check) {
				//Range search.
				//----------
				check = (maxReturned == 0);
				if (!check) query += "<MaxReturned>"+maxReturned+"</MaxReturned>";
				query+=BuildModifiedDateFilter();
				query+=BuildTxnDateFilter();
				//----------
				check = !criteria.EntityFullName().Equals("");
				if (check) {
					check = findWithChildren;
					if (!check) {
						query+="<EntityFilter><FullName>"+XmlPathDocument.Escape(criteria.EntityFullName())+"</FullName></EntityFilter>";	//Format.FullName
					} else {
						query+="<EntityFilter><FullNameWithChildren>"+XmlPathDocument.Escape(criteria.EntityFullName())+"</FullNameWithChildren></EntityFilter>";
					}
				}
				//----------
				check = !criteria.EntityListId().Equals("");
				if (check) {
					check = !(IsVersionAtLeast("2.0"));
					if (check) {
						throw new RequestException(752,"QBXMLVersion must be 2.0 or greater to search by EntityId.");
					}
					//----------
					check = findWithChildren;
					if (check) query+="<EntityFilter><ListIDWithChildren>"+XmlPathDocument.Escape(criteria.EntityListId())+"</ListIDWithChildren></EntityFilter>";
					else query+="<EntityFilter><ListID>"+XmlPathDocument.Escape(criteria.EntityListId())+"</ListID></EntityFilter>";
				}
				//----------
				check = !criteria.AccountFullName().Equals("");
				if (check) {
					query+="<AccountFilter><FullName>"+XmlPathDocument.Escape(criteria.AccountFullName())+"</FullName></AccountFilter>";
				}
				//----------
				check = !criteria.AccountListId().Equals("");
				if (check) {
					query+="<AccountFilter><ListID>"+XmlPathDocument.Escape(criteria.AccountListId())+"</ListID></AccountFilter>";
				}
				//----------
				check = criteria.RefNumberContains().Equals("");
				if (!check) {
					query+="<RefNumberFilter><MatchCriterion>Contains</MatchCriterion><RefNumber>"+XmlPathDocument.Escape(criteria.RefNumberContains())+"</RefNumber></RefNumberFilter>";
				} else {
					check = criteria.RefNumberStartsWith().Equals("");
					if (!check) {
						query+="<RefNumberFilter><MatchCriterion>StartsWith</MatchCriterion><RefNumber>"+XmlPathDocument.Escape(criteria.RefNumberStartsWith())+"</RefNumber></RefNumberFilter>";
					} else {
						check = criteria.RefNumberEndsWith().Equals("");
						if (!check) {
							query+="<RefNumberFilter><MatchCriterion>EndsWith</MatchCriterion><RefNumber>"+XmlPathDocument.Escape(criteria.RefNumberEndsWith())+"</RefNumber></RefNumberFilter>";
						} else {
							check = criteria.FromRefNumber().Equals("") && criteria.ToRefNumber().Equals("");
							if (!check) {
								query+="<RefNumberRangeFilter>";
								check = criteria.FromRefNumber().Equals("");
								if (!check) {
									query+="<FromRefNumber>"+XmlPathDocument.Escape(criteria.FromRefNumber())+"</FromRefNumber>";
								}
								check = criteria.ToRefNumber().Equals("");
								if (!check) {
									query+="<ToRefNumber>"+XmlPathDocument.Escape(criteria.ToRefNumber())+"</ToRefNumber>";
								}
								query+="</RefNumberRangeFilter>";
							}
						}
					}
				}
				//----------
				check = !(queryType == 4 || queryType == 3 || queryType == 42);
				if (!check) {
					check = !(criteria.PaidStatus()==2);		//PaidStatus.Paid;
					if (!check) {
						query+="<PaidStatus>PaidOnly</PaidStatus>";
					}
					check = !(criteria.PaidStatus()==3);		//PaidStatus.NotPaid;
					if (!check) {
						query+="<PaidStatus>NotPaidOnly</PaidStatus>";
					}
				}
				//----------
				check = !(queryType != 42 && !base.IsOnlineEdition() && IncludeLineItems());	//Handle Charge's special issues.
				if (!check) {
					query+="<IncludeLineItems>true</IncludeLineItems>"; //Don't translate.
				}
				//----------
				check = !(!IncludeLineItems() && queryType == 100 && queryTypeName.Equals("BuildAssembly"));	//Handle ItemAssemblies's special issues.
				if (!check) {
					query += "<IncludeComponentLineItems>" + (IncludeComponentLineItems()?"true":"false") + "</IncludeComponentLineItems>"; //Don't translate.
				}
				//----------
				check = !IncludesLinkedTxns();
				if (!check) query+="<IncludeLinkedTxns>true</IncludeLinkedTxns>"; //Don't translate.
			} else {
				//Specific search by reference number.
				//----------
				check = !refNumberCaseSensitive || IsVersionAtLeast("4.0");
				if (!check) throw new RequestException(752,"QBXMLVersion must be 4.0 or greater to use case-sensitive reference numbers.");
				query += refNumberCaseSensitive ? "<RefNumberCaseSensitive>" : "<RefNumber>";
				query += XmlPathDocument.Escape(criteria.RefNumber());
				query += refNumberCaseSensitive ? "</RefNumberCaseSensitive>" : "</RefNumber>";
				//----------
				check = !(queryType != 42 && !base.IsOnlineEdition() && IncludeLineItems());	//Handle Charge's special issues.
				if (!check) {
					query+="<IncludeLineItems>true</IncludeLineItems>"; //Don't translate.
				}
				//----------
				check = !(!IncludeLineItems() && queryType == 100 && queryTypeName.Equals("BuildAssembly"));	//Handle ItemAssemblies's special issues.
				if (!check) {
					query+="<IncludeComponentLineItems>" + (IncludeComponentLineItems()?"true":"false") + "</IncludeComponentLineItems>"; //Don't translate.
				}
				//----------
				check = !IncludesLinkedTxns();
				if (!check) query+="<IncludeLinkedTxns>true</IncludeLinkedTxns>"; //Don't translate.
			}
			return query;
		}
		//-----------------------------------------
		private void ParseResponse(string response) {
			//The parser has to know the query type to know which records the caller wants back.
			QBQuery.ResponseParser handler = new QBQuery.ResponseParser(); handler.SetCheckSignon(base.IsOnlineEdition());
			handler.acceptPartialResults = acceptPartialResults;
			handler.SetMessageSetName(MessageSetName());
			int status = handler.Parse(response,GetRetElementName());
			// Status 0 and 1 are accepted; only a higher status goes through f, which may return
			// an error with a zero code, and that is then ignored.
			bool check = !(status > 1);
			if (!check) {
				RequestException error; error = StatusError(status,handler.statusMessage,4);
				check = !(error!=null && error.Code() != 0);
				if (!check) throw error;
			}
			//Copy the parsed records into the result list.
			results = new ArrayList();
			for (int index = 0; index < handler.records.Count; index++) {
				// ID and name lists can be shorter than the records list, for example when no ID
				// was found; missing entries become empty strings.
				string id; id = index<handler.ids.Count?(string)handler.ids[index]:"";
				string name; name = index<handler.names.Count?(string)handler.names[index]:"";
				results.Add(new SearchRecord(id,name,(string)handler.records[index]));
			}
			// The iterator ID and remaining count from this response drive the next call to ContinueSearch.
			SetIteratorId(handler.iteratorId);	//Copy in the Iterator ID.
			SetIteratorRemainingCount(handler.iteratorRemainingCount);	//Copy in the iteratorRemainingCount.  This doesn't need to be public, but it could be for additional sanity checking.
		}
		//-----------------------------------------
		protected internal override string HandleSetting(ConfigSetting option) {
			string result = "";
			if (option.IsNamed("ParseResponse")) {
				ParseResponse(option.Value());
			} else if (option.IsNamed("SearchAggregate")) {
				if (option.IsRead()) result = BuildRequest();
			} else if (option.IsNamed("RefNumberCaseSensitive")) {
				// For each option, W() means a read that returns the current value, and otherwise
				// the value given is stored.
				if (!option.IsRead()) refNumberCaseSensitive = option.BoolValue();
				else result = (refNumberCaseSensitive?"True":"False");
			} else if (option.IsNamed("EntityID")) {
				if (!option.IsRead()) criteria.SetEntityListId(option.Value());
				else result = criteria.EntityListId();
			} else if (option.IsNamed("IterateResults")) {
				if (!option.IsRead()) iterateResults = option.BoolValue();
				else result = (iterateResults?"True":"False");
			} else if (option.IsNamed("IteratorId")) {
				if (!option.IsRead()) SetIteratorId(option.Value());
				else result = IteratorId();
			} else if (option.IsNamed("FindWithChildren")) {
				if (option.IsRead()) result = (findWithChildren?"True":"False");
				else findWithChildren = option.BoolValue();
			} else if (option.IsNamed("DeletionType")) {
				// Criteria setters create P on demand because P can be null here, although a() and
				// the constructor always set it.
				if (criteria == null) criteria = new QBSearchCriteria();
				if (option.IsRead()) result = (criteria.DeletionType());
				else criteria.SetDeletionType(option.Value());
			} else if (option.IsNamed("Date")) {
				if (criteria == null) criteria = new QBSearchCriteria();
				if (option.IsRead()) result = (criteria.Date());
				else criteria.SetDate(option.Value());
			} else if (option.IsNamed("CurrencyId")) {
				if (criteria == null) criteria = new QBSearchCriteria();
				if (option.IsRead()) result = (criteria.CurrencyId());
				else criteria.SetCurrencyId(option.Value());
			} else if (option.IsNamed("CurrencyName")) {
				if (criteria == null) criteria = new QBSearchCriteria();
				if (option.IsRead()) result = (criteria.CurrencyName());
				else criteria.SetCurrencyName(option.Value());
			} else if (option.IsNamed("RetrieveNamesOnly")) {
				if (option.IsRead()) result = (retrieveNamesOnly?"True":"False");
				else retrieveNamesOnly = option.BoolValue();
			} else if (option.IsNamed("IncludeComponentLineItems")) {
				if (option.IsRead()) result = (includeComponentLineItems?"True":"False");
				else includeComponentLineItems = option.BoolValue();
			} else if (option.IsNamed("TxnDateRangeFilterName")) {
				if (option.IsRead()) result = (txnDateRangeFilterName);
				else txnDateRangeFilterName = option.Value();
			} else if (option.IsNamed("ModifiedDateRangeFilterName")) {
				if (option.IsRead()) result = (modifiedDateRangeFilterName);
				else modifiedDateRangeFilterName = option.Value();
			} else if (option.IsNamed("TransactionDateStart")) {
				if (criteria == null) criteria = new QBSearchCriteria();
				if (option.IsRead()) result = (criteria.FromTxnDate());
				else criteria.SetFromTxnDateAsGiven(option.Value());
			} else if (option.IsNamed("TransactionDateEnd")) {
				if (criteria == null) criteria = new QBSearchCriteria();
				if (option.IsRead()) result = (criteria.ToTxnDate());
				else criteria.SetToTxnDateAsGiven(option.Value());
			} else if (option.IsNamed("IncludeRetElements")) {
				if (option.IsRead()) result = (includeRetElements);
				else includeRetElements = option.Value();
			} else if (option.IsNamed("TotalBalance")) {
				if (criteria == null) criteria = new QBSearchCriteria();
				if (option.IsRead()) result = (criteria.TotalBalance());
				else criteria.SetTotalBalance(option.Value());
			} else if (option.IsNamed("RawSearchCriteriaXML")) {
				if (option.IsRead()) result = (rawSearchXml);
				else rawSearchXml = option.Value();
			} else if (option.IsNamed("StopIterator")) {
				if (option.IsRead()) result = (string.Concat(stopIterator));
				else stopIterator = option.BoolValue();
			} else if (option.IsNamed("FullRequest")) {
				if (option.IsRead()) result = string.Concat(fullRequest);
				else fullRequest = option.BoolValue();
			} else {
				result = (base.HandleSetting(option));
			}
			return result;
		}
		//-----------------------------------------
		public void ContinueSearch() {			
			if (!(criteria != null)) throw new RequestException(201,"You must set the SearchCriteria.");
			// With request mode 0 a persistent connection is needed, since the iterator lives on
			// the server between calls.
			if (requestMode==0 && session.Ticket().Equals("") && remoteConnectorAddress.Equals("")) throw new RequestException(999,("You must open a persistant connection before calling this method."));
			if (!(IteratorRemainingCount()>0)) throw new RequestException(201,"No results left to retrieve.");
			if (!IsVersionAtLeast("5.0") && !base.IsPointOfSale()) throw new RequestException(752,"QBXMLVersion must be at least 5.0 to use this feature.");
			if (!iterateResults) throw new RequestException(201,"You must set the IterateResults configuration setting to True to use this feature.");
			if (queryType==0) throw new RequestException(201,"QueryType must be specified prior to search.");
			//Validate Type.
			if (queryType == 2 || queryType == 19 || queryType == 38 || (queryType >= 22 && queryType <= 36)) throw new RequestException(201,"This QueryType does not support Iterator Queries.");
			string request; request = fullRequest ? EnvelopeStart(3):"";
			request += "<"+GetRequestName();
			// StopIterator ends the server iterator instead of fetching the next page; both forms
			// send the stored iterator ID.
			request+=(stopIterator?" iterator=\"Stop\" iteratorID=\"":" iterator=\"Continue\" iteratorID=\"")+IteratorId()+"\"";
			request+=">";
			// MaxReturned is always sent here and sets the page size; it is not checked to be
			// positive.
			request+="<MaxReturned>"+MaxReturned()+"</MaxReturned>";
			//----------
			bool check = !IsTransactionQuery();
			if (!check) {
				check = base.IsOnlineEdition() || !IncludeLineItems();
				if (!check) {
					request+="<IncludeLineItems>true</IncludeLineItems>"; //Don't translate.
				}
				//----------
				check = !IncludesLinkedTxns();
				if (!check) request+="<IncludeLinkedTxns>true</IncludeLinkedTxns>"; //Don't translate.
			}
			//----------
			check = base.IsOnlineEdition() || RetrieveNamesOnly();
			if (!check) {
				//The following are owner instance queries.
				if (!(queryType==15 || queryType==100 || queryType==101 || queryType==22 || queryType==23 || queryType==24 || queryType==25 || queryType==26 || queryType==27 || queryType==28 || queryType==29 || queryType==30 || queryType==31 || queryType==34 || queryType==38 || queryType==32 || queryType==33 || queryType==35 || queryType==36 || queryType==43)) {
					request+="<OwnerID>0</OwnerID>";					
				}
			}
			request+="</"+GetRequestName()+">";
			request+=fullRequest ? base.EnvelopeEnd():"";
			lastRequest=(request);
			check = !(requestMode == 1);
			if (check) {
				string response; response = base.SendRequest(request);
				TraceStatus("Parsing XML Response.");
				ParseResponse(response);
				lastResponse=response;
			}
		}
		//-----------------------------------------
		internal string BuildOptionalRef(string elementName,string listId,string fullName) {
			string result; result = BuildRef(elementName,listId,fullName,false);
			return (result);
		}
		//-----------------------------------------
		internal string BuildRef(string elementName,string listId,string fullName,bool required) {
			//Create a string xml container that is appropriate.
			string refXml = "";
			// When both ID and name are empty, nothing is written, and this throws only when
			// required is set.
			bool check = (listId.Length <= 0 && !(fullName.Length>0));
			if (!check) {
				listId = XmlPathDocument.Escape(listId);
				fullName = XmlPathDocument.Escape(fullName);
				refXml+="<"+elementName+">";
				check = (listId.Length <= 0);
				if (!check) {
					refXml+="<ListID>"+listId+"</ListID>";
				}
				check = (fullName.Length <= 0);
				if (!check) {
					refXml+="<FullName>"+fullName+"</FullName>";
				}
				refXml+="</"+elementName+">";
			} else {
				check = !required;
				if (!check) throw new RequestException(201,elementName+ " must be specified for this transaction.");
			}
			return (refXml);
		}
		//---
		internal string BuildOtherQuery() {
			string query = "";
			//---
			bool check;
			switch(queryType) {
				case 32:
					query+=BuildRef("PayeeEntityRef",criteria.EntityListId(),criteria.EntityFullName(),true);
					query+=BuildOptionalRef("APAccountRef",criteria.AccountListId(),criteria.AccountFullName());
					// DueDate is written even when it is empty; type 33 checks its date but this
					// type does not.
					query+="<DueDate>"+criteria.Date()+"</DueDate>";
					break;
				case 33:
					query+=BuildRef("ItemInventoryAssemblyRef",criteria.EntityListId(),criteria.EntityFullName(),true);
					check = !(criteria.Date().Length == 0);
					if (!check) throw new RequestException(201,"Date is required for ItemAssembliesCanBuild queries.");
					query+="<TxnDate>"+criteria.Date()+"</TxnDate>";
					break;				
					//---
				case 34:
				case 38:
					check = !(criteria.DeletionType().Length == 0);
					if (!check) throw new RequestException(201,queryType==34?"DeletionType is required for ListDeleted queries.":"DeletionType is required for TxnDeleted queries.");
					//---
					check = !(queryType==34);
					if (!check) {
						query+="<ListDelType>"+criteria.DeletionType()+"</ListDelType>";
					} else {
						query+="<TxnDelType>"+criteria.DeletionType()+"</TxnDelType>";
					}
					// If only one deleted-date end is set, the other is still sent, as an empty
					// element.
					check = (criteria.FromTxnDate().Length <= 0 && !(criteria.ToTxnDate().Length>0));
					if (!check) {
						query+="<DeletedDateRangeFilter>";
						query+="<FromDeletedDate>"+criteria.FromTxnDate()+"</FromDeletedDate>";
						query+="<ToDeletedDate>"+criteria.ToTxnDate()+"</ToDeletedDate>";
						query+="</DeletedDateRangeFilter>";
					}
					break;
			}
			return (query);
		}
		//---
		internal bool IncludesLinkedTxns() {
			bool result;
			// Linked transactions are sent only for transaction types that have them, and only
			// when the option is on.
			bool check = !includeLinkedTxns;
			if (!check) {
				switch (queryType) {
					case 3:case 4:case 5:case 6:case 8:case 9:case 10:case 11:case 13:case 14:
					case 39:case 42:case 100:
						result = (true);
						break;
					default:
						result = (false);
						break;
				}
			} else result = false;
			return result;
		}	
		//---		
		internal sealed class ResponseParser : IXmlEventHandler {
			public string statusMessage;
			private string response;
			private string retName;
			private string msgSetName;
			bool waitingForRet;
			bool capturing;
			bool waitingForId;
			bool readingId;
			ByteBuffer retBuffer;
			XmlEventParser parser;
			bool readingName;
			bool waitingForName;
			bool nameSeen;
			ComponentException parseError;
			public void SetCheckSignon(bool value) { checkSignon = value; }
			public void SetMessageSetName(string value) { msgSetName = value; }
			public bool acceptPartialResults = false;
			public ArrayList records = new ArrayList();
			public ArrayList ids = new ArrayList();
			public ArrayList names = new ArrayList();
			private bool checkSignon = false;
			private int startTagCount = 0;
			public string iteratorId="";
			public int iteratorRemainingCount;
			private ArrayList elementStack = new ArrayList();
			private byte lessThan = ((byte)'<');
			private byte greaterThan = ((byte)'>');
			private byte slash = ((byte)'/');
			//---------
			public bool IsRetElement(string name) {
				bool result;
				bool check = retName.Equals(name);
				if (!check) {
					// For item queries any element that starts with "Item" and ends with "Ret"
					// matches, so mixed item types are all captured.
					check = retName.Equals("Item*Ret");  //Name doesn't contain "*".  We allow all "Item*Ret" so users don't have to verify type first.
					if (check) {
						result = name.StartsWith("Item")&&name.EndsWith("Ret");
					} else {
						result = false;
					}
				} else {
					result = true;
				}
				return result;
			}						
			//-----------------------------------------
			public void StartElement(string uri,string localName,string qualifiedName,bool isEmpty) {
				startTagCount++;
				// The third start tag is the query response element, so the iterator attributes
				// are read there; if either attribute is missing or bad, it falls back to an empty
				// ID or a zero count.
				bool check = !(startTagCount == 3);	//The query response element holds the iterator attributes.
				if (!check) {
					try {
						iteratorId = parser.GetAttribute("iteratorID");
					} catch (Exception) { iteratorId = ""; }
					try {
						string remaining; remaining = parser.GetAttribute("iteratorRemainingCount");
						iteratorRemainingCount = remaining.Length==0? 0:int.Parse(remaining);
					} catch (Exception) { iteratorRemainingCount = 0; }
				}
				check = !waitingForRet;
				if (!check) {
					check = IsRetElement(localName);
					if (check) {
						//Search only.
						retBuffer = new ByteBuffer();
						waitingForRet = false;
						capturing = true;
						waitingForId = true;
						readingId = false;
						waitingForName = true;
						readingName = false;
						nameSeen = false;
						retBuffer.Write(new byte[]{lessThan});
						retBuffer.Append(TextHelper.ToUtf8(localName));
						retBuffer.AppendByte(greaterThan);
					}
				} else {
					check = !capturing;	//Parse
					if (!check) {
						check = !waitingForId;
						if (!check) {
							check = localName != null;
							if (check) {
								check = localName.Equals("TxnID")||localName.Equals("ListID");
								if (check) {
									waitingForId = false;
									readingId = true;
									// A TxnID marks a transaction record, and name capture is
									// turned off for it, so transaction records keep an empty
									// name.
									check = !localName.Equals("TxnID");
									if (!check) {
										waitingForName = false;
									}
								}
							}
						}
						check = !nameSeen;
						if (!check) {
							nameSeen = false;
							check = localName != null;
							if (check) {
								check = !localName.Equals("FullName");
								if (!check) {
									readingName = true;
									// When a Name was seen and FullName follows, the name slot is
									// emptied again so FullName replaces Name rather than being
									// appended to it.
									names[names.Count-1] = "";	//Empty placeholder, Column 2.
								}
							}
						}
						check = !waitingForName;
						if (!check) {
							check = localName != null;
							if (check) {
								check = !(localName.Equals("FullName") || localName.Equals("Name"));
								if (!check) {
									string parentName;
									// A name only counts when its parent is the Ret element
									// itself; a FullName nested inside a reference element is
									// ignored.
									parentName = (string)elementStack[elementStack.Count-1];
									check = !IsRetElement(parentName);
									if (!check) {
										waitingForName = false;
										readingName = true;
										check=!localName.Equals("Name");
										if (!check) nameSeen = true;
									}
								}
							}
						}
						retBuffer.AppendByte(lessThan);
						retBuffer.Append(TextHelper.ToUtf8(localName));
						retBuffer.AppendByte(greaterThan);
					}
				}
				elementStack.Add(localName);
			}
			//-----------------------------------------
			public void Characters(byte[] data) {
				int last;
				string name;
				bool check = !capturing;	//Parse
				if (!check) {
					retBuffer.Append (data);
				}
				check = !readingId;
				if (!check) {
					// Only the first character-data chunk after TxnID or ListID becomes the ID,
					// and readingId is cleared right away, so a split value keeps only its first
					// piece.
					ids.Add(TextHelper.DecodeUtf8(data));	//Only grab first character data...this is important for RefNumber and UTF8 parse issues.
					// Every ID gets a matching empty name slot, so s and cav stay index-aligned
					// and later name text appends to this record's slot.
					names.Add("");
					readingId=false;
				}
				check = !readingName;
				if (!check) {
					//The name may arrive in pieces, so append each piece to the current name.
					last = names.Count-1;
					name = (string)names[last];
					// The shown code does not explain the argument 9; each chunk of name text is
					// appended to the last name slot, so a name split across chunks is rebuilt in
					// order.
					name+=TextHelper.DecodeUtf8(TextHelper.UnescapeXml(9,data));
					names[last] = name;	//column2.
				}
			}
			//-----------------------------------------
			public void Comment(string text) {
			}		
			//-----------------------------------------
			public void EndElement(string uri,string localName,string qualifiedName,bool isEmpty) {
				bool check = !capturing;	//Parse
				if (!check) {
					retBuffer.AppendByte(lessThan);
					retBuffer.AppendByte(slash);
					retBuffer.Append(TextHelper.ToUtf8(localName));
					retBuffer.AppendByte(greaterThan);
					check = !IsRetElement(localName);
					if (!check) {
						check = !readingId;
						if (!check) {
							// Reaching the end of a Ret element while still waiting for its ID
							// character data records an error, which e throws after parsing
							// finishes.
							parseError = new RequestException(901,"Internal Error: Failed to find ID.");
						}
						records.Add(retBuffer.ToText());
						waitingForRet = true;
						capturing = false;
					} else {
						//Parse expects Name tag.
						check = readingName && localName != null && (localName.Equals("Name") || localName.Equals("FullName"));
						if (check) {
							readingName = false;
						}
					}	
				}
				elementStack.RemoveAt(elementStack.Count-1);
			}
			//-----------------------------------------
			public void xb(string text) {
			}
			//-----------------------------------------
			public void Ny(int code,string value) {
			}
			//-----------------------------------------
			public void Nq(string name,string[] values) {
			}
			//-----------------------------------------
			public void xK(string text) {
			}
			//-----------------------------------------
			public void xx(string text) {
			}
			//-----------------------------------------
			public void xH(string text) {
			}
			//-----------------------------------------
			public void ProcessingInstruction(string name,string value) {
			}
			//-----------------------------------------
			public void NP(string name,string value) {
			}
			//-----------------------------------------
			public int RequireFound(int position) {
				// A position of -1 from IndexOf means a missing marker; the exception is turned
				// into error 901 by the caller.
				int result;
				bool check = !(position==-1);
				if (!check) {
					throw new System.Exception("Failure to parse string.");
				} else {
					result = position;
				}
				return result;
			}
			//-----------------------------------------
			private bool LacksRetElement(string head) {
				int start,end;
				string name;
				bool result = true;
				// A wildcard Ret name can't be matched by prefix, so the first tag in the head is
				// pulled out and tested with U; the literal "*" is never in a real tag name.
				bool check = !retName.Contains("*");
				if (!check) {	//We have to get the name of the Ret attribute.
					start = head.IndexOf("<");
					check = !(start == -1);
					if (check) {
						end = head.IndexOf(">",start);
						check = !(end == -1);
						if (check) {
							name = TextHelper.Slice(head,start+1,end);	//This returns the text between the brackets.
							result = !IsRetElement(name);
						}
					}
				} else {
					result = !head.StartsWith("<"+retName);
				}
				return result;
			}
			//-----------------------------------------
			private int ReadStatusCode(string head,string element) {
				string codeText;
				int status=0;
				int elementStart = RequireFound(head.IndexOf(element));
				// The offset 12 is the length of statusCode=" so the code text starts just after
				// the opening quote; the search starts at the element, which skips status codes of
				// earlier elements.
				int codeStart = RequireFound(head.IndexOf("statusCode=\"",elementStart))+12;
				int codeEnd = RequireFound(head.IndexOf("\"",codeStart));
				codeText = TextHelper.Slice(head,codeStart,codeEnd);
				int messageStart, messageEnd;
				bool check = !codeText.Equals("0");
				if (check) {
					status = int.Parse(codeText);
					// The offset 15 is the length of statusMessage=" and the message is read only
					// when the code is nonzero.
					messageStart = RequireFound(head.IndexOf("statusMessage=\"",elementStart))+15;
					messageEnd = RequireFound(head.IndexOf("\"",messageStart));
					statusMessage = XmlPathDocument.Unescape(TextHelper.Slice(head,messageStart,messageEnd));
				}
				return status;
			}
			//-----------------------------------------
			public int Parse(string xml,string expectedRet) {
				int status=0;
				string head;
				bool check;
				try {
					response = xml;
					retName = expectedRet;
					waitingForRet = true;
					capturing = false;
					startTagCount = 0;	//Tells us how many start tags we've seen.
					iteratorId = "";	//The iterator ID.
					iteratorRemainingCount = 0;	//The number of records left to iterate.
					// Only the first 1000 characters are scanned for the Ret element and status
					// codes; a status attribute beyond that point fails the search with error 901.
					head = xml.Length>1000?TextHelper.Slice(xml,0,1000):xml;
					check = !LacksRetElement(head);
					if (!check) {
						check = !checkSignon;
						if (!check) {
							status = ReadStatusCode(head,"SignonMsgsRs");
						}
						check = !(status == 0);
						if (!check) {
							status = ReadStatusCode(head,msgSetName+"MsgsRs");
						}
					}
				} catch (Exception) {
					throw new RequestException(901,"XML Parser Error in Search.","");
				}
				// Status 530 is cleared only when sign-on checking is on and l is set, so the
				// records that came back are still parsed instead of raising an error.
				check = !(status == 530 && checkSignon && acceptPartialResults);  //Ignore the message about too many records.
				if (!check) {
					status = 0;
				}
				check = !(status == 0);
				if (!check) {
					parseError = null;
					parser = new XmlEventParser(this,new object());
					parser.SetValidate(false);	//Our XML parser doesn't validate XML.
					parser.SetKeepEscapes(true);	//But it needs to translate Escapes.
					parser.Parse(xml);
					check = parseError == null;
					if (!check) {
						throw parseError;
					}
				}
				return status;
			}
		}
	}
}
