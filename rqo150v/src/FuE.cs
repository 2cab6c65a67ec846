/*
 * Adds a purchase order in QuickBooks through a purchase-order component and a vendor component.
 * Run connects the order, then BuildPurchaseOrder connects a vendor and resolves it by name or id.
 * It then fills in the vendor address, ship-to, header and lines, and logs the request. Finally it
 * either sends the add or writes the full request text to a file. GetDescription returns the
 * rsb:info markup that lists the inputs and outputs, and Mode returns 0.
 */
using System;
namespace rqo150v{
	internal class FuE: QBPurchaseOrderBuilder, IQBOperation{
		
		/// <summary>
		/// Builds a purchase-order add. Any failure, including the missing-vendor check, is
		/// rethrown wrapped in QBOperationException.
		/// </summary>
		public void Run(IScriptContext request){
			QBPurchaseOrderComponent purchaseOrder = new QBPurchaseOrderComponent();
			try{
				ConnectPurchaseOrder(request, purchaseOrder);
				BuildPurchaseOrder(request, purchaseOrder);
			}catch(System.Exception ex){
				throw new QBOperationException(ex);
			}
		}
		
		public string GetDescription(){
			StringBuffer info = new StringBuffer();
			info.Append("<rsb:info                 desc='Adds a Purchase Order in QuickBooks. Not supported when using QuickBooks Online Edition.'>");
			info.Append(QBBuilderBase.WriteToFileInputInfo);
			info.Append(QBBuilderBase.LogFileInputInfo);
			info.Append(QBBuilderBase.QbxmlVersionInputInfo);
			info.Append("<input name=referencenumber     desc='Purchase Order reference number.'/>");
			info.Append("<input name='outputitem'         desc='The type of item to output. Unless otherwise specified, each output item will be a transaction.' default='transaction' values='transaction,lineitem,linkedtxn'/>");
			// The builder's shared purchase-order input list sits between the operation-specific
			// inputs and the custom-field inputs.
			info.Append(InputInfo());
			info.Append(QBBuilderBase.CustomFieldInputInfo);
			info.Append(QBPurchaseOrderBuilder.OutputInfo);
			info.Append("</rsb:info>");
			return info.ToString();
		}
		
		private void BuildPurchaseOrder(IScriptContext request, QBPurchaseOrderComponent purchaseOrder){
			QBVendorComponent vendor = new QBVendorComponent();
			try{
				ConnectVendor(request, vendor);
				// Either vendorname or vendorid must be present; when both are given, the name
				// branch below is taken and the id is ignored.
				if(InputHelper.IsEmpty(request.GetInput("vendorname")) && InputHelper.IsEmpty(request.GetInput("vendorid"))){
					throw new QBOperationException("Vendor name or id is missing.");
				}
				if(!InputHelper.IsEmpty(request.GetInput("vendorname"))){
					vendor.ReadByName(request.GetInput("vendorname"));
					purchaseOrder.SetVendorName(request.GetInput("vendorname"));
				}else{
					vendor.Read(request.GetInput("vendorid"));
					purchaseOrder.SetVendorId(request.GetInput("vendorid"));
				}
				// The address read from QuickBooks for the resolved vendor is passed to
				// MergeAddress together with the request and the "vendor" prefix.
				purchaseOrder.SetVendorAddress(MergeAddress(request, "vendor", vendor.GetAddress()));
				ApplyShipTo(request, purchaseOrder, "add");
				SetHeader(request, purchaseOrder);
				SetLines(request, purchaseOrder);
				LogRequest(request, purchaseOrder);
				// writetofile switches the operation from sending the request to serializing it
				// with FullRequest=True and writing that text through WriteToFile, so no response handling
				// happens.
				if(InputHelper.IsEmpty(request.GetInput("writetofile"))){
					// Custom fields are set only after Add and only in this branch, so a request
					// written to a file gets none from this step.
					purchaseOrder.Add();
					SetCustomFields(request, purchaseOrder);
					ReturnResult(request, purchaseOrder);
				}else{
					purchaseOrder.Option("FullRequest=True");
					WriteToFile(request, purchaseOrder.GetRequestText());
				}
			}catch(System.Exception ex){
				throw new QBOperationException(ex);
			}
		}
		
		protected internal override int Mode(){
			return 0;
		}
	}
}
