using System;
namespace rqo150v
{
	///Builds qbXML query requests, including iterator requests, and parses the returned records.
	internal sealed class FHy : FRv {
		internal int cal;
		private string queryTypeName;
		private int maxReturned;
		private int requestMode;
		private string lastRequest;
		private string lastResponse;
		protected internal yFR cao;
		//-----------------------------------------
		//Utility Functions
		//-----------------------------------------
		internal void a() {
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
			cal = 0;
			maxReturned = 0;
			queryTypeName = "";
			findWithChildren = false;
			cao = new yFR();
			P = new FXm();
			retrieveNamesOnly = false;
			includeComponentLineItems = true;
			stopIterator = false;
			fullRequest = true;
		}
		public FHy(object source,object parent):base(parent) {
			// The source is kept only when it is an FSE, and anything else is ignored; a() then
			// sets all state to its defaults.
			Object tempObject; tempObject = source; bool check=(!(tempObject is FSE)); if (!check) bqd = (FSE)tempObject;
			a();
		}
		internal FXm P = new FXm();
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
		public void S(string value) { iteratorId = value; }
		public void i(int value) { iteratorRemainingCount = value; }
		public void V(bool value) { includeLinkedTxns = value; }
		public void h(bool value) { includeLineItems = value; }
		public void B(int value) { cal = value; }
		public void g(int value) { maxReturned = value; }
		public void p(bool value) { iterateResults = value; }
		public void Y(string value) { queryTypeName = value; }
		public void n(bool value) { retrieveNamesOnly = value; }
		public void R(int value) {
			bool valid = (value == 1 || value == 0);
			if (!valid) throw new FHE(832,"Invalid request mode.");
			requestMode = value;
		}
		public string m() { string result = (iteratorId); return (result); }
		public int J() { int result = (iteratorRemainingCount); return (result); }
		public bool t() { bool result = (includeLineItems); return (result); }
		public int R() { int result = (maxReturned); return (result); }
		public yFR W() { yFR result = (cao); return (result); }
		public bool U() { bool result = (iterateResults); return (result); }
		public FXm h() { FXm result = (P); return (result); }
		public bool D() { bool result = (retrieveNamesOnly); return (result); }
		public bool f() { bool result = (includeComponentLineItems); return (result); }
		//-----------------------------------------
		private void ValidateQueryType() {
			switch (cal) {
				case 0:
					throw new FHE(201,"QueryType must be specified prior to search.");
				case 22:
					if (!(t("4.0"))) throw new FHE(752,"QBXMLVersion must be 4.0 or greater for a Price Level search.");
					break;
				case 14:
					if (!(t("2.1"))) throw new FHE(752,"QBXMLVersion must be 2.1 or greater for a Sales Order search.");
					break;
				case 20: case 21: case 32: case 34: case 36: case 37: case 38: case 40: case 41: case 42:
					if (!(t("2.0"))) throw new FHE(752,"QBXMLVersion must be 2.0 or greater for this QueryType.");
					break;
				case 33:
					if (!(t("5.0"))) throw new FHE(752,"QBXMLVersion must be 5.0 or greater for an Item Assemblies Can Build search.");
					break;
				case 16: case 35:
					if (!(t("1.1"))) throw new FHE(752,"QBXMLVersion must be 1.1 or greater for this QueryType.");
					break;
				case 39:
					if (!(t("3.0"))) throw new FHE(752,"QBXMLVersion must be 3.0 or greater for this QueryType.");
					break;
				case 43:
					if (!(t("6.0"))) throw new FHE(752,"QBXMLVersion must be 6.0 or greater for this QueryType.");
					break;
			}
		}
		//-----------------------------------------
		private bool UseIteratorStart() {
			bool result;
			// The base flag can force an iterator start whatever the version, but only when paging
			// is on, MaxReturned is positive and no single reference number is being looked up.
			bool check = !base.h() || !U() || R() <= 0 || !P.Do().Equals("");
			if (!check) {
				result = true;
			} else {
				// Otherwise an iterator needs version 5.0 or later; the listed query types never
				// start an iterator on this path.
				check = !(t("5.0")) || !iterateResults || R() <= 0 || !P.Do().Equals("");
				if (!check) {
					switch (cal) {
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
		public string ma() {
			ValidateQueryType();
			// Starting a new search clears any earlier iterator state, so ms cannot continue a
			// stale iterator.
			iteratorId = "";
			iteratorRemainingCount = 0;
			// When fullRequest is false, only the bare query element is produced, with no envelope
			// from k(3) or base.i(), so callers can embed it in their own request.
			string request = fullRequest ? k(3):"";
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
				check = (cal != 15);
				if (!check) {
					request += BuildTimeTrackingQuery();
				} else {
					check = (cal != 43);
					if (!check) {
						request += BuildVehicleMileageQuery();
					} else {
						check = !my();
						if (!check) {
							request += BuildListQuery();
						} else {
							check = !mR();
							if (!check) {
								request += BuildTxnQuery();
							} else {
								request += mh();
							}
						}	
					}
				}
				//----------
				check = !(t("4.0") && !retrieveNamesOnly && includeRetElements.Length > 0 && SupportsIncludeRetElement());
				if (!check) {
					string[] elements; elements = yDX.t(includeRetElements,",");
					check = elements == null;
					if (!check) {
						bool hasListId = false;
						for (int index = 0; index < elements.Length; index++) {
							check = !(U(elements[index],"ListID")==0);
							if (!check) hasListId = true;
							request += "<IncludeRetElement>"+FHg.k(elements[index])+"</IncludeRetElement>";
						}
						// ListID is always added to the IncludeRetElement list, because the parser
						// needs an ID to keep each record in step.
						check = hasListId;
						if (!check) request+="<IncludeRetElement>ListID</IncludeRetElement>";
					}
				}
				//----------
				check = !(t("2.0") && !base.a() && !retrieveNamesOnly);
				if (!check) {
					//The following are owner instance queries.
					if (!(cal==15 || cal==100 || cal==101 || cal==22 || cal==23 || cal==24 || cal==25 || cal==26 || cal==27 || cal==28 || cal==29 || cal==30 || cal==31 || cal==34 || cal==38 || cal==32 || cal==33 || cal==35 || cal==36 || cal==43)) {
						request += "<OwnerID>0</OwnerID>";						
					}
				}
			} else {
				request += rawSearchXml;
			}
			request += "</"+GetRequestName()+">";
			request += fullRequest ? base.i():"";
			return request;
		}
		// compares two element names, without regard to case; 0 when they are the same
		private static int U(string name,string other) {
			return string.Compare(name,other,StringComparison.OrdinalIgnoreCase);
		}
		private bool SupportsIncludeRetElement() {
			bool result;
			bool check = !(cal == 0);
			if (!check) {
				result = false;
			} else {
				// Types 1 to 43 support it, except 33 (ItemAssembliesCanBuild).
				check = !(cal >= 1 && cal <= 43 && cal != 33);
				if (!check) {
					result = true;
				} else {
					// Report and generic types (100 and 101) support IncludeRetElement only when a
					// type name is set and it is not one of the listed report or special names.
					check = (cal != 100 && cal != 101) || queryTypeName.Length <= 0 || queryTypeName.Equals("AgingReport") || queryTypeName.Equals("BarCode") || queryTypeName.Equals("BudgetSummaryReport") || queryTypeName.Equals("CustomDetailReport") || queryTypeName.Equals("CustomSummaryReport") || queryTypeName.Equals("DataEventRecoveryInfo") || queryTypeName.Equals("Form1099CategoryAccountMapping") || queryTypeName.Equals("GeneralSummaryReport") || queryTypeName.Equals("ItemAssembliesCanBuild") || queryTypeName.Equals("JobReport") || queryTypeName.Equals("PayrollDetailReport") || queryTypeName.Equals("PayrollSummaryReport") || queryTypeName.Equals("TimeReport");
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
		public void mG() {
			bool check = !(P == null);
			if (!check) throw new FHE(201,"You must set the SearchCriteria.");
			lastRequest = ma();
			// In request mode 1 the request is only built and stored in lastRequest, and nothing
			// is sent; in mode 0 it is sent and the response is parsed.
			check = (requestMode == 1);
			if (!check) {
				string response; response = base.m(lastRequest);
				V("Parsing XML Response.");
				ParseResponse(response);
				lastResponse=response;
			}
		}
		//-----------------------------------------
		private string GetObjectName() {
			string result;
			int type = cal;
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
					type = P.DE();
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
			bool check = (cal == 18);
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
		internal bool my() {
			bool result = (cal == 12 || cal == 1 || cal == 2 || cal == 101/*i.e. ListID+FullName reports only*/ || cal == 18 || cal == 22 || cal == 23 || cal == 24 || cal == 25 
				|| cal == 26 || cal == 27 || cal == 28 || cal == 29 || cal == 30 || cal == 31 || cal == 19);
			return (result);
		}
		//-----------------------------------------
		internal bool mR() {
			bool result;
			switch (cal) {
				case 3: case 4: case 5: case 6: case 7: case 8: case 9: case 10: case 11: case 13: case 14: case 16: 
				case 17: case 20: case 21: case 37: case 39: case 40: case 41: case 42: case 100/*i.e. Transaction reports only*/: result = (true); break;
				default: result = (false); break;
			}
			return result;
		}
		//-----------------------------------------
		private string BuildModifiedDateFilter() {
			string filter = "";
			bool check = !P.D().Equals("") || !P.l().Equals("");
			if (check) {
				filter += "<"+modifiedDateRangeFilterName+">";
				check = !P.D().Equals("");
				if (check) {
					filter += "<FromModifiedDate>"+P.D()+"</FromModifiedDate>";
				}
				check = !P.l().Equals("");
				if (check) {
					filter += "<ToModifiedDate>"+P.l()+"</ToModifiedDate>";
				}
				filter += "</"+modifiedDateRangeFilterName+">";
			}	
			return filter;
		}
		private string BuildTxnDateFilter() {
			string filter = "";
			bool check = !P.Z().Equals("") || !P.DU().Equals("");
			if (check) {
				filter += "<"+txnDateRangeFilterName+">";
				check = !P.Z().Equals("");
				if (check) {
					filter += "<FromTxnDate>"+P.Z()+"</FromTxnDate>";
				}
				check = !P.DU().Equals("");
				if (check) {
					filter += "<ToTxnDate>"+P.DU()+"</ToTxnDate>";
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
			check = !P.Df().Equals("");
			if (check) {
				query+="<TimeTrackingEntityFilter><FullName>"+FHg.k(P.Df())+"</FullName></TimeTrackingEntityFilter>";
			}
			check = !P.DW().Equals("");
			if (check) {
				query+="<TimeTrackingEntityFilter><ListID>"+FHg.k(P.DW())+"</ListID></TimeTrackingEntityFilter>";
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
			check = !(P.c()==1/*ActiveOnly*/);
			if (!check) {
				query+="<ActiveStatus>ActiveOnly</ActiveStatus>";
			}
			check = !(P.c()==2/*InactiveOnly*/);
			if (!check) {
				query+="<ActiveStatus>InactiveOnly</ActiveStatus>";
			}
			check = !(P.c()==3/*All*/);
			if (!check) {
				query+="<ActiveStatus>All</ActiveStatus>";
			}
			check = P.D().Equals("");
			if (!check) {
				query+="<FromModifiedDate>"+P.D()+"</FromModifiedDate>";
			}
			check = P.l().Equals("");
			if (!check) {
				query+="<ToModifiedDate>"+P.l()+"</ToModifiedDate>";
			}
			// Only the first set name filter is used, in the order Contains, StartsWith, EndsWith,
			// then range; later ones are ignored.
			check = P.k().Equals("");
			if (!check) {
				query+="<NameFilter><MatchCriterion>Contains</MatchCriterion><Name>"+FHg.k(P.k())+"</Name></NameFilter>";
			} else {
				check = P.B().Equals("");
				if (!check) {
					query+="<NameFilter><MatchCriterion>StartsWith</MatchCriterion><Name>"+FHg.k(P.B())+"</Name></NameFilter>";
				} else {
					check = P.g().Equals("");
					if (!check) {
						query+="<NameFilter><MatchCriterion>EndsWith</MatchCriterion><Name>"+FHg.k(P.g())+"</Name></NameFilter>";
					} else {
						check = P.f().Equals("") && P.W().Equals("");
						if (!check) {
							query+="<NameRangeFilter>";
							check = P.f().Equals("");
							if (!check) {
								query+="<FromName>"+FHg.k(P.f())+"</FromName>";
							}
							check = P.W().Equals("");
							if (!check) {
								query+="<ToName>"+FHg.k(P.W())+"</ToName>";
							}
							query+="</NameRangeFilter>";
						}
					}
				}
			}
			check = !(cal == 19);
			if (!check) {
				check = P.Dg() == 0;
				if (!check) {
					query+="<AccountType>"+P.Ds()+"</AccountType>";
				}
			}
			check = !t("8.0");
			if (!check) {
				check = !(P.Dj().Length > 0);
				if (!check) {
					query+="<CurrencyFilter><ListID>"+FHg.k(P.Dj())+"</ListID></CurrencyFilter>";
				} else {
					check = !(P.DH().Length > 0);
					if (!check) {
						query+="<CurrencyFilter><FullName>"+FHg.k(P.DH())+"</FullName></CurrencyFilter>";
					}
				}
			}
			check = !(cal == 12 || cal == 1);
			if (!check) {
				// This throws when more than one of the three balance values is set.
				check = (P.m().Length > 0 ? 1 : 0) + (P.R().Length > 0 ? 1 : 0) + (P.p().Length > 0 ? 1 : 0) < 2;
				if (!check) throw (new FHE(501,"Only one of TotalBalanceMinimum, TotalBalanceMaximum and TotalBalance may be specified"));
				check = !(P.m().Length > 0);
				if (!check) {
					query+="<TotalBalanceFilter><Operator>GreaterThanEqual</Operator><Amount>"+P.m()+"</Amount></TotalBalanceFilter>";
				}
				check = !(P.R().Length > 0);
				if (!check) {
					query+="<TotalBalanceFilter><Operator>LessThanEqual</Operator><Amount>"+P.R()+"</Amount></TotalBalanceFilter>";
				}
				check = !(P.p().Length > 0);
				if (!check) {
					query+="<TotalBalanceFilter><Operator>Equal</Operator><Amount>"+P.p()+"</Amount></TotalBalanceFilter>";
				}
			}
			// In names-only mode this adds ListID, FullName and Name, on top of any
			// IncludeRetElement list that ma adds, though ma skips its own list in names-only
			// mode.
			check = !(retrieveNamesOnly && t("4.0"));  //We need to be smart about sending ListID and FullName.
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
			bool check = !P.Do().Equals("");
			if (!check) {
				//Range search.
				//----------
				check = (maxReturned == 0);
				if (!check) query += "<MaxReturned>"+maxReturned+"</MaxReturned>";
				query+=BuildModifiedDateFilter();
				query+=BuildTxnDateFilter();
				//----------
				check = !P.Df().Equals("");
				if (check) {
					check = findWithChildren;
					if (!check) {
						query+="<EntityFilter><FullName>"+FHg.k(P.Df())+"</FullName></EntityFilter>";	//Format.FullName
					} else {
						query+="<EntityFilter><FullNameWithChildren>"+FHg.k(P.Df())+"</FullNameWithChildren></EntityFilter>";
					}
				}
				//----------
				check = !P.DW().Equals("");
				if (check) {
					check = !(t("2.0"));
					if (check) {
						throw new FHE(752,"QBXMLVersion must be 2.0 or greater to search by EntityId.");
					}
					//----------
					check = findWithChildren;
					if (check) query+="<EntityFilter><ListIDWithChildren>"+FHg.k(P.DW())+"</ListIDWithChildren></EntityFilter>";
					else query+="<EntityFilter><ListID>"+FHg.k(P.DW())+"</ListID></EntityFilter>";
				}
				//----------
				check = !P.DT().Equals("");
				if (check) {
					query+="<AccountFilter><FullName>"+FHg.k(P.DT())+"</FullName></AccountFilter>";
				}
				//----------
				check = !P.Dv().Equals("");
				if (check) {
					query+="<AccountFilter><ListID>"+FHg.k(P.Dv())+"</ListID></AccountFilter>";
				}
				//----------
				check = P.Dl().Equals("");
				if (!check) {
					query+="<RefNumberFilter><MatchCriterion>Contains</MatchCriterion><RefNumber>"+FHg.k(P.Dl())+"</RefNumber></RefNumberFilter>";
				} else {
					check = P.Dy().Equals("");
					if (!check) {
						query+="<RefNumberFilter><MatchCriterion>StartsWith</MatchCriterion><RefNumber>"+FHg.k(P.Dy())+"</RefNumber></RefNumberFilter>";
					} else {
						check = P.Dc().Equals("");
						if (!check) {
							query+="<RefNumberFilter><MatchCriterion>EndsWith</MatchCriterion><RefNumber>"+FHg.k(P.Dc())+"</RefNumber></RefNumberFilter>";
						} else {
							check = P.DD().Equals("") && P.DA().Equals("");
							if (!check) {
								query+="<RefNumberRangeFilter>";
								check = P.DD().Equals("");
								if (!check) {
									query+="<FromRefNumber>"+FHg.k(P.DD())+"</FromRefNumber>";
								}
								check = P.DA().Equals("");
								if (!check) {
									query+="<ToRefNumber>"+FHg.k(P.DA())+"</ToRefNumber>";
								}
								query+="</RefNumberRangeFilter>";
							}
						}
					}
				}
				//----------
				check = !(cal == 4 || cal == 3 || cal == 42);
				if (!check) {
					check = !(P.Dk()==2);		//PaidStatus.Paid;
					if (!check) {
						query+="<PaidStatus>PaidOnly</PaidStatus>";
					}
					check = !(P.Dk()==3);		//PaidStatus.NotPaid;
					if (!check) {
						query+="<PaidStatus>NotPaidOnly</PaidStatus>";
					}
				}
				//----------
				check = !(cal != 42 && !base.a() && t());	//Handle Charge's special issues.
				if (!check) {
					query+="<IncludeLineItems>true</IncludeLineItems>"; //Don't translate.
				}
				//----------
				check = !(!t() && cal == 100 && queryTypeName.Equals("BuildAssembly"));	//Handle ItemAssemblies's special issues.
				if (!check) {
					query += "<IncludeComponentLineItems>" + (f()?"true":"false") + "</IncludeComponentLineItems>"; //Don't translate.
				}
				//----------
				check = !mP();
				if (!check) query+="<IncludeLinkedTxns>true</IncludeLinkedTxns>"; //Don't translate.
			} else {
				//Specific search by reference number.
				//----------
				check = !refNumberCaseSensitive || t("4.0");
				if (!check) throw new FHE(752,"QBXMLVersion must be 4.0 or greater to use case-sensitive reference numbers.");
				query += refNumberCaseSensitive ? "<RefNumberCaseSensitive>" : "<RefNumber>";
				query += FHg.k(P.Do());
				query += refNumberCaseSensitive ? "</RefNumberCaseSensitive>" : "</RefNumber>";
				//----------
				check = !(cal != 42 && !base.a() && t());	//Handle Charge's special issues.
				if (!check) {
					query+="<IncludeLineItems>true</IncludeLineItems>"; //Don't translate.
				}
				//----------
				check = !(!t() && cal == 100 && queryTypeName.Equals("BuildAssembly"));	//Handle ItemAssemblies's special issues.
				if (!check) {
					query+="<IncludeComponentLineItems>" + (f()?"true":"false") + "</IncludeComponentLineItems>"; //Don't translate.
				}
				//----------
				check = !mP();
				if (!check) query+="<IncludeLinkedTxns>true</IncludeLinkedTxns>"; //Don't translate.
			}
			return query;
		}
		//-----------------------------------------
		private void ParseResponse(string response) {
			//The parser has to know the query type to know which records the caller wants back.
			FHy.hn handler = new FHy.hn(); handler.n(base.a());
			handler.l = bqr;
			handler.X(g());
			int status = handler.e(response,GetRetElementName());
			// Status 0 and 1 are accepted; only a higher status goes through f, which may return
			// an error with a zero code, and that is then ignored.
			bool check = !(status > 1);
			if (!check) {
				FHE error; error = f(status,handler.i,4);
				check = !(error!=null && error.S() != 0);
				if (!check) throw error;
			}
			//Copy the parsed records into the result list.
			cao = new yFR();
			for (int index = 0; index < handler.g.D(); index++) {
				// ID and name lists can be shorter than the records list, for example when no ID
				// was found; missing entries become empty strings.
				string id; id = index<handler.s.D()?(string)handler.s.i(index):"";
				string name; name = index<handler.cav.D()?(string)handler.cav.i(index):"";
				cao.h(new FHu(id,name,(string)handler.g.i(index)));
			}
			// The iterator ID and remaining count from this response drive the next call to ms.
			S(handler.h);	//Copy in the Iterator ID.
			i(handler.Q);	//Copy in the iteratorRemainingCount.  This doesn't need to be public, but it could be for additional sanity checking.
		}
		//-----------------------------------------
		protected internal override string KH(yDH option) {
			string result = "";
			if (option.f("ParseResponse")) {
				ParseResponse(option.l());
			} else if (option.f("SearchAggregate")) {
				if (option.W()) result = ma();
			} else if (option.f("RefNumberCaseSensitive")) {
				// For each option, W() means a read that returns the current value, and otherwise
				// the value given is stored.
				if (!option.W()) refNumberCaseSensitive = option.D();
				else result = (refNumberCaseSensitive?"True":"False");
			} else if (option.f("EntityID")) {
				if (!option.W()) P.Pm(option.l());
				else result = P.DW();
			} else if (option.f("IterateResults")) {
				if (!option.W()) iterateResults = option.D();
				else result = (iterateResults?"True":"False");
			} else if (option.f("IteratorId")) {
				if (!option.W()) S(option.l());
				else result = m();
			} else if (option.f("FindWithChildren")) {
				if (option.W()) result = (findWithChildren?"True":"False");
				else findWithChildren = option.D();
			} else if (option.f("DeletionType")) {
				// Criteria setters create P on demand because P can be null here, although a() and
				// the constructor always set it.
				if (P == null) P = new FXm();
				if (option.W()) result = (P.Dx());
				else P.k(option.l());
			} else if (option.f("Date")) {
				if (P == null) P = new FXm();
				if (option.W()) result = (P.DB());
				else P.U(option.l());
			} else if (option.f("CurrencyId")) {
				if (P == null) P = new FXm();
				if (option.W()) result = (P.Dj());
				else P.PF(option.l());
			} else if (option.f("CurrencyName")) {
				if (P == null) P = new FXm();
				if (option.W()) result = (P.DH());
				else P.PI(option.l());
			} else if (option.f("RetrieveNamesOnly")) {
				if (option.W()) result = (retrieveNamesOnly?"True":"False");
				else retrieveNamesOnly = option.D();
			} else if (option.f("IncludeComponentLineItems")) {
				if (option.W()) result = (includeComponentLineItems?"True":"False");
				else includeComponentLineItems = option.D();
			} else if (option.f("TxnDateRangeFilterName")) {
				if (option.W()) result = (txnDateRangeFilterName);
				else txnDateRangeFilterName = option.l();
			} else if (option.f("ModifiedDateRangeFilterName")) {
				if (option.W()) result = (modifiedDateRangeFilterName);
				else modifiedDateRangeFilterName = option.l();
			} else if (option.f("TransactionDateStart")) {
				if (P == null) P = new FXm();
				if (option.W()) result = (P.Z());
				else P.h(option.l());
			} else if (option.f("TransactionDateEnd")) {
				if (P == null) P = new FXm();
				if (option.W()) result = (P.DU());
				else P.n(option.l());
			} else if (option.f("IncludeRetElements")) {
				if (option.W()) result = (includeRetElements);
				else includeRetElements = option.l();
			} else if (option.f("TotalBalance")) {
				if (P == null) P = new FXm();
				if (option.W()) result = (P.p());
				else P.Pw(option.l());
			} else if (option.f("RawSearchCriteriaXML")) {
				if (option.W()) result = (rawSearchXml);
				else rawSearchXml = option.l();
			} else if (option.f("StopIterator")) {
				if (option.W()) result = (string.Concat(stopIterator));
				else stopIterator = option.D();
			} else if (option.f("FullRequest")) {
				if (option.W()) result = string.Concat(fullRequest);
				else fullRequest = option.D();
			} else {
				result = (base.KH(option));
			}
			return result;
		}
		//-----------------------------------------
		public void ms() {			
			if (!(P != null)) throw new FHE(201,"You must set the SearchCriteria.");
			// With request mode 0 a persistent connection is needed, since the iterator lives on
			// the server between calls.
			if (requestMode==0 && bqm.rY().Equals("") && bqj.Equals("")) throw new FHE(999,("You must open a persistant connection before calling this method."));
			if (!(J()>0)) throw new FHE(201,"No results left to retrieve.");
			if (!t("5.0") && !base.h()) throw new FHE(752,"QBXMLVersion must be at least 5.0 to use this feature.");
			if (!iterateResults) throw new FHE(201,"You must set the IterateResults configuration setting to True to use this feature.");
			if (cal==0) throw new FHE(201,"QueryType must be specified prior to search.");
			//Validate Type.
			if (cal == 2 || cal == 19 || cal == 38 || (cal >= 22 && cal <= 36)) throw new FHE(201,"This QueryType does not support Iterator Queries.");
			string request; request = fullRequest ? k(3):"";
			request += "<"+GetRequestName();
			// StopIterator ends the server iterator instead of fetching the next page; both forms
			// send the stored iterator ID.
			request+=(stopIterator?" iterator=\"Stop\" iteratorID=\"":" iterator=\"Continue\" iteratorID=\"")+m()+"\"";
			request+=">";
			// MaxReturned is always sent here and sets the page size; it is not checked to be
			// positive.
			request+="<MaxReturned>"+R()+"</MaxReturned>";
			//----------
			bool check = !mR();
			if (!check) {
				check = base.a() || !t();
				if (!check) {
					request+="<IncludeLineItems>true</IncludeLineItems>"; //Don't translate.
				}
				//----------
				check = !mP();
				if (!check) request+="<IncludeLinkedTxns>true</IncludeLinkedTxns>"; //Don't translate.
			}
			//----------
			check = base.a() || D();
			if (!check) {
				//The following are owner instance queries.
				if (!(cal==15 || cal==100 || cal==101 || cal==22 || cal==23 || cal==24 || cal==25 || cal==26 || cal==27 || cal==28 || cal==29 || cal==30 || cal==31 || cal==34 || cal==38 || cal==32 || cal==33 || cal==35 || cal==36 || cal==43)) {
					request+="<OwnerID>0</OwnerID>";					
				}
			}
			request+="</"+GetRequestName()+">";
			request+=fullRequest ? base.i():"";
			lastRequest=(request);
			check = !(requestMode == 1);
			if (check) {
				string response; response = base.m(request);
				V("Parsing XML Response.");
				ParseResponse(response);
				lastResponse=response;
			}
		}
		//-----------------------------------------
		internal string W(string elementName,string listId,string fullName) {
			string result; result = U(elementName,listId,fullName,false);
			return (result);
		}
		//-----------------------------------------
		internal string U(string elementName,string listId,string fullName,bool required) {
			//Create a string xml container that is appropriate.
			string refXml = "";
			// When both ID and name are empty, nothing is written, and this throws only when
			// required is set.
			bool check = (listId.Length <= 0 && !(fullName.Length>0));
			if (!check) {
				listId = FHg.k(listId);
				fullName = FHg.k(fullName);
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
				if (!check) throw new FHE(201,elementName+ " must be specified for this transaction.");
			}
			return (refXml);
		}
		//---
		internal string mh() {
			string query = "";
			//---
			bool check;
			switch(cal) {
				case 32:
					query+=U("PayeeEntityRef",P.DW(),P.Df(),true);
					query+=W("APAccountRef",P.Dv(),P.DT());
					// DueDate is written even when it is empty; type 33 checks its date but this
					// type does not.
					query+="<DueDate>"+P.DB()+"</DueDate>";
					break;
				case 33:
					query+=U("ItemInventoryAssemblyRef",P.DW(),P.Df(),true);
					check = !(P.DB().Length == 0);
					if (!check) throw new FHE(201,"Date is required for ItemAssembliesCanBuild queries.");
					query+="<TxnDate>"+P.DB()+"</TxnDate>";
					break;				
					//---
				case 34:
				case 38:
					check = !(P.Dx().Length == 0);
					if (!check) throw new FHE(201,cal==34?"DeletionType is required for ListDeleted queries.":"DeletionType is required for TxnDeleted queries.");
					//---
					check = !(cal==34);
					if (!check) {
						query+="<ListDelType>"+P.Dx()+"</ListDelType>";
					} else {
						query+="<TxnDelType>"+P.Dx()+"</TxnDelType>";
					}
					// If only one deleted-date end is set, the other is still sent, as an empty
					// element.
					check = (P.Z().Length <= 0 && !(P.DU().Length>0));
					if (!check) {
						query+="<DeletedDateRangeFilter>";
						query+="<FromDeletedDate>"+P.Z()+"</FromDeletedDate>";
						query+="<ToDeletedDate>"+P.DU()+"</ToDeletedDate>";
						query+="</DeletedDateRangeFilter>";
					}
					break;
			}
			return (query);
		}
		//---
		internal bool mP() {
			bool result;
			// Linked transactions are sent only for transaction types that have them, and only
			// when the option is on.
			bool check = !includeLinkedTxns;
			if (!check) {
				switch (cal) {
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
		internal sealed class hn : FHD {
			public string i;
			private string response;
			private string retName;
			private string msgSetName;
			bool waitingForRet;
			bool capturing;
			bool waitingForId;
			bool readingId;
			yul retBuffer;
			FHt parser;
			bool readingName;
			bool waitingForName;
			bool nameSeen;
			FHm parseError;
			public void n(bool value) { checkSignon = value; }
			public void X(string value) { msgSetName = value; }
			public bool l = false;
			public yFR g = new yFR();
			public yFR s = new yFR();
			public yFR cav = new yFR();
			private bool checkSignon = false;
			private int startTagCount = 0;
			public string h="";
			public int Q;
			private yFR elementStack = new yFR();
			private byte lessThan = ((byte)'<');
			private byte greaterThan = ((byte)'>');
			private byte slash = ((byte)'/');
			//---------
			public bool U(string name) {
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
			public void q(string uri,string localName,string qualifiedName,bool isEmpty) {
				startTagCount++;
				// The third start tag is the query response element, so the iterator attributes
				// are read there; if either attribute is missing or bad, it falls back to an empty
				// ID or a zero count.
				bool check = !(startTagCount == 3);	//The query response element holds the iterator attributes.
				if (!check) {
					try {
						h = parser.t("iteratorID");
					} catch (Exception) { h = ""; }
					try {
						string remaining; remaining = parser.t("iteratorRemainingCount");
						Q = remaining.Length==0? 0:int.Parse(remaining);
					} catch (Exception) { Q = 0; }
				}
				check = !waitingForRet;
				if (!check) {
					check = U(localName);
					if (check) {
						//Search only.
						retBuffer = new yul();
						waitingForRet = false;
						capturing = true;
						waitingForId = true;
						readingId = false;
						waitingForName = true;
						readingName = false;
						nameSeen = false;
						retBuffer.p(new byte[]{lessThan});
						retBuffer.V(yDX.AH(localName));
						retBuffer.R(greaterThan);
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
									cav.J("",cav.D()-1);	//Empty placeholder, Column 2.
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
									parentName = (string)elementStack.Q(elementStack.D()-1);
									check = !U(parentName);
									if (!check) {
										waitingForName = false;
										readingName = true;
										check=!localName.Equals("Name");
										if (!check) nameSeen = true;
									}
								}
							}
						}
						retBuffer.R(lessThan);
						retBuffer.V(yDX.AH(localName));
						retBuffer.R(greaterThan);
					}
				}
				elementStack.Add(localName);
			}
			//-----------------------------------------
			public void xd(byte[] data) {
				int last;
				string name;
				bool check = !capturing;	//Parse
				if (!check) {
					retBuffer.V (data);
				}
				check = !readingId;
				if (!check) {
					// Only the first character-data chunk after TxnID or ListID becomes the ID,
					// and readingId is cleared right away, so a split value keeps only its first
					// piece.
					s.Add(yDX.Ao(data));	//Only grab first character data...this is important for RefNumber and UTF8 parse issues.
					// Every ID gets a matching empty name slot, so s and cav stay index-aligned
					// and later name text appends to this record's slot.
					cav.Add("");
					readingId=false;
				}
				check = !readingName;
				if (!check) {
					//The name may arrive in pieces, so append each piece to the current name.
					last = cav.D()-1;
					name = (string)cav.i(last);
					// The shown code does not explain the argument 9; each chunk of name text is
					// appended to the last name slot, so a name split across chunks is rebuilt in
					// order.
					name+=yDX.Ao(yDX.Y(9,data));
					cav.J(name,last);	//column2.
				}
			}
			//-----------------------------------------
			public void xN(string text) {
			}		
			//-----------------------------------------
			public void u(string uri,string localName,string qualifiedName,bool isEmpty) {
				bool check = !capturing;	//Parse
				if (!check) {
					retBuffer.R(lessThan);
					retBuffer.R(slash);
					retBuffer.V(yDX.AH(localName));
					retBuffer.R(greaterThan);
					check = !U(localName);
					if (!check) {
						check = !readingId;
						if (!check) {
							// Reaching the end of a Ret element while still waiting for its ID
							// character data records an error, which e throws after parsing
							// finishes.
							parseError = new FHE(901,"Internal Error: Failed to find ID.");
						}
						g.Add(retBuffer.n());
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
				elementStack.O(elementStack.D()-1);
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
			public void Nu(string name,string value) {
			}
			//-----------------------------------------
			public void NP(string name,string value) {
			}
			//-----------------------------------------
			public int f(int position) {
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
							name = yDX.f(head,start+1,end);	//This returns the text between the brackets.
							result = !U(name);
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
				int elementStart = f(head.IndexOf(element));
				// The offset 12 is the length of statusCode=" so the code text starts just after
				// the opening quote; the search starts at the element, which skips status codes of
				// earlier elements.
				int codeStart = f(head.IndexOf("statusCode=\"",elementStart))+12;
				int codeEnd = f(head.IndexOf("\"",codeStart));
				codeText = yDX.f(head,codeStart,codeEnd);
				int messageStart, messageEnd;
				bool check = !codeText.Equals("0");
				if (check) {
					status = int.Parse(codeText);
					// The offset 15 is the length of statusMessage=" and the message is read only
					// when the code is nonzero.
					messageStart = f(head.IndexOf("statusMessage=\"",elementStart))+15;
					messageEnd = f(head.IndexOf("\"",messageStart));
					i = FHg.Q(yDX.f(head,messageStart,messageEnd));
				}
				return status;
			}
			//-----------------------------------------
			public int e(string xml,string expectedRet) {
				int status=0;
				string head;
				bool check;
				try {
					response = xml;
					retName = expectedRet;
					waitingForRet = true;
					capturing = false;
					startTagCount = 0;	//Tells us how many start tags we've seen.
					h = "";	//The iterator ID.
					Q = 0;	//The number of records left to iterate.
					// Only the first 1000 characters are scanned for the Ret element and status
					// codes; a status attribute beyond that point fails the search with error 901.
					head = xml.Length>1000?yDX.f(xml,0,1000):xml;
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
					throw new FHE(901,"XML Parser Error in Search.","");
				}
				// Status 530 is cleared only when sign-on checking is on and l is set, so the
				// records that came back are still parsed instead of raising an error.
				check = !(status == 530 && checkSignon && l);  //Ignore the message about too many records.
				if (!check) {
					status = 0;
				}
				check = !(status == 0);
				if (!check) {
					parseError = null;
					parser = new FHt(this,new object());
					parser.J(false);	//Our XML parser doesn't validate XML.
					parser.h(true);	//But it needs to translate Escapes.
					parser.Ni(xml);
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
