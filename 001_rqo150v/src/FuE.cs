using System;
namespace rqo150v{
	internal class FuE: Fum, Dk{
		
		/// <summary>
		/// Builds a purchase-order add. Any failure, including the missing-vendor check, is
		/// rethrown wrapped in Hk.
		/// </summary>
		public void K(lF request){
			ynl purchaseOrder = new ynl();
			try{
				Ec(request, purchaseOrder);
				BuildPurchaseOrder(request, purchaseOrder);
			}catch(System.Exception ex){
				throw new Hk(ex);
			}
		}
		
		public string o(){
			RD info = new RD();
			info.du("<rsb:info                 desc='Adds a Purchase Order in QuickBooks. Not supported when using QuickBooks Online Edition.'>");
			info.du(Fyi.i);
			info.du(Fyi.bho);
			info.du(Fyi.h);
			info.du("<input name=referencenumber     desc='Purchase Order reference number.'/>");
			info.du("<input name='outputitem'         desc='The type of item to output. Unless otherwise specified, each output item will be a transaction.' default='transaction' values='transaction,lineitem,linkedtxn'/>");
			info.du(c());
			info.du(Fyi.K);
			info.du(Fum.T);
			info.du("</rsb:info>");
			return info.ToString();
		}
		
		private void BuildPurchaseOrder(lF request, ynl purchaseOrder){
			ylk vendor = new ylk();
			try{
				Eb(request, vendor);
				// A vendor name or a vendor id is required. When both are given, the name wins and
				// the id is ignored.
				if(Hu.Fo(request.sw("vendorname")) && Hu.Fo(request.sw("vendorid"))){
					throw new Hk("Vendor name or id is missing.");
				}
				if(!Hu.Fo(request.sw("vendorname"))){
					vendor.GW(request.sw("vendorname"));
					purchaseOrder.rd(request.sw("vendorname"));
				}else{
					vendor.GO(request.sw("vendorid"));
					purchaseOrder.rF(request.sw("vendorid"));
				}
				purchaseOrder.rT(R(request, "vendor", vendor.D()));
				h(request, purchaseOrder, "add");
				V(request, purchaseOrder);
				g(request, purchaseOrder);
				J(request, purchaseOrder);
				// writetofile switches the operation from sending the request to serializing it
				// with FullRequest=True and writing that text through Oj, so no response handling
				// happens.
				if(Hu.Fo(request.sw("writetofile"))){
					purchaseOrder.So();
					U(request, purchaseOrder);
					c(request, purchaseOrder);
				}else{
					purchaseOrder.rH("FullRequest=True");
					Oj(request, purchaseOrder.SB());
				}
			}catch(System.Exception ex){
				throw new Hk(ex);
			}
		}
		
		/// <summary>
		/// Mode 0 marks this as an add. Base-class code uses that mode to choose add-only
		/// behaviour.
		/// </summary>
		protected internal override int dM(){
			return 0;
		}
	}
}
