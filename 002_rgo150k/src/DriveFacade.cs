using System.Text;

namespace rgo150k{
	/// <summary>
	/// The Drive component the file operations use (XEO.o): each member is one call on the Drive
	/// client XGO.
	/// </summary>
	internal sealed class DriveFacade{
		private XGO drive=new XGO(null,null);

		/// <summary>
		/// The Authorization value of every request, e.g. "Bearer {token}".
		/// </summary>
		public void Authorize(string value){
			((XIb)drive).F(value);
		}

		public void Timeout(int seconds){
			drive.Nj(seconds);
		}

		public string mx(string setting){
			return drive.Nb(new XlJ(setting));
		}

		public void Y(string name,string value){
			drive.d(name,value);
		}

		public void mh(string id){
			drive.S(id);
		}

		public void mp(string id){
			drive.Hl(id);
		}

		public void bv(){
			drive.iQ();
		}

		public void mt(string token){
			drive.F(token);
		}

		public int m(){
			return drive.K();
		}

		public void mG(int index){
			drive.x(index);
		}

		public string bR(){
			return drive.Pd();
		}

		public string bg(){
			return drive.PV();
		}

		public string bN(){
			return drive.Ps();
		}

		public string bp(){
			return drive.PQ();
		}

		public string bl(){
			return drive.Pi();
		}

		public string bC(){
			return drive.Po();
		}

		public string ba(){
			return drive.L();
		}

		public string bD(){
			return drive.Pj();
		}

		public long by(){
			return drive.PL();
		}

		public string bx(){
			return drive.PK();
		}

		public int bO(){
			return drive.Pw();
		}

		public bool bj(){
			return drive.PN();
		}

		public bool bU(){
			return drive.Pr();
		}

		public bool bK(){
			return drive.Pa();
		}

		public bool bH(){
			return drive.Pu();
		}

		public bool bq(){
			return drive.Pc();
		}

		public string bf(){
			return drive.PP();
		}

		public string bS(){
			return drive.V();
		}

		public int bT(){
			return drive.B().r();
		}

		public string my(int index){
			return ((XGq)drive.B().r(index)).H();
		}

		public bool mJ(int index){
			return ((XGq)drive.B().r(index)).g();
		}

		public void ListChildren(){
			drive.ListChildren();
		}

		public int ChildCount(){
			return drive.Children().r();
		}

		public string ChildId(int index){
			return ((XGv)drive.Children().r(index)).W();
		}

		public string ChildLink(int index){
			return ((XGv)drive.Children().r(index)).K();
		}

		public void L(string path){
			drive.HJ(path);
		}

		public void mA(string format){
			drive.HD(format);
		}

		public byte[] bb(){
			return drive.e();
		}

		public void mS(string title){
			drive.HQ(title);
		}

		public void mC(string description){
			drive.J(description);
		}

		public void mQ(string mimeType){
			drive.HT(mimeType);
		}

		public void mo(bool value){
			drive.HN(value);
		}

		public void mI(bool value){
			drive.HH(value);
		}

		public void mD(bool value){
			drive.HU(value);
		}

		public void mf(bool value){
			drive.HV(value);
		}

		public void mN(byte[] data){
			drive.B(data);
		}

		public void mN(string text){
			drive.B(Encoding.UTF8.GetBytes(text));
		}

		public void C(bool convert){
			drive.W(convert);
		}

		public void mL(string parentId){
			XGq parent=new XGq();
			parent.d(parentId);
			drive.B().Add(parent);
		}

		public string mw(string title){
			return drive.Hi(title);
		}

		public void NC(){
			drive.iu();
		}

		public void bI(){
			drive.id();
		}

		public void bZ(){
			drive.ir();
		}

		public void NK(){
			drive.iN();
		}

		public void mV(string token){
			drive.K(token);
		}

		public void bm(){
			drive.ia();
		}

		public int C(){
			return drive.PF();
		}

		public void z(int index){
			drive.HM(index);
		}

		public string g(){
			return drive.Pe();
		}

		public int O(){
			return drive.PX();
		}

		public int e(){
			return drive.PB();
		}

		public string I(){
			return drive.Py();
		}

		public string S(){
			return drive.Ph();
		}

		public string x(){
			return drive.PG();
		}

		public string H(){
			return drive.F();
		}

		public void A(string permissionId){
			drive.HF(permissionId);
		}

		public void mb(int type){
			drive.HK(type);
		}

		public void x(string roles){
			drive.HW(roles);
		}

		public void NS(){
			drive.ic();
		}

		public void bw(){
			drive.iw();
		}
	}
}
