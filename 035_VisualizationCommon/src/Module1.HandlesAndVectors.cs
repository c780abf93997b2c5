internal partial class Module1
{

/// <summary>
/// Allocates 12 bytes, runs fvs on that block, and stores the resulting pointer as a 32-bit int in
/// the first field of b. If fvs throws, `constructed` stays false and the finally block deletes the
/// raw block so it does not leak. A null allocation skips fvs and stores zero.
/// </summary>
internal static unsafe kd* dio(kd* b){
ln* i = (ln*)@new(12u);
bool constructed = false;
ln* k;
try {
k = (i != null) ? fvs(i) : null;
constructed = true;
}
finally {
if(!constructed) {
delete((void*)i);
}
}
*(int*)b = (int)k;
return b;
}

/// <summary>
/// Copy form: the source's first int is copied into b, then the same value is passed to hct. The
/// handle is shared between the two slots, not duplicated.
/// </summary>
[System.Runtime.CompilerServices.SpecialName]
internal static unsafe kd* dio(kd* b, kd* m){
int i = *(int*)m;
*(int*)b = i;
hct(i);
return b;
}

/// <summary>
/// Release path for a slot filled by dio. The stored int is passed to hcu, and only when hcu
/// returns true is it treated as an ln pointer, run through dwx and deleted. A zero slot is also
/// skipped by the null test.
/// </summary>
internal static unsafe void dip(kd* b){
if(hcu(*(int*)b)) {
ln* i = (ln*)(*(int*)b);
if(i != null){
dwx(i);
delete((void*)i);
}
}
}

/// <summary>
/// Calls djf, djg and goc in that order on the same handle and k, with goc filling i. Then her
/// writes v into the QString that sits 16 bytes past the node address now held in i.
/// </summary>
internal static unsafe ke* diu(kd* b, ke* i, uint* k, QString* v){
djf(b, k);
djg(b);
goc(*(int*)b, i, k);
her(*(int*)i + 16, v);
return i;
}

/// <summary>
/// Forwards the stored handle with i and k to fvu, which fills i, and returns i for chaining.
/// </summary>
internal static unsafe kf* diy(kd* b, kf* i, uint* k){
fvu(*(int*)b, i, k);
return i;
}

[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
internal static unsafe bool djl(kh* b, uint classId){
if(classId == djh()) {
return true;
}
return djt((ki*)b, classId);
}

/// <summary>
/// Registers the same ids that djl accepts, most specific first, then lets hfy append the base ids.
/// If an id is added to djl, add it here too so both stay in step.
/// </summary>
internal static unsafe void djo(kh* b, et* rContainer){
hgf(rContainer, djh());
hgf(rContainer, dwb());
hgf(rContainer, dwf());
hgf(rContainer, dwg());
hgf(rContainer, cdk());
hfy((CJObjectBase*)b, rContainer);
}

/// <summary>
/// Passes the message on to hfb with the map level raised by one, so the next lookup happens one
/// level deeper.
/// </summary>
internal static unsafe int djr(kh* b, CJObjectBase* rMsg, uint uMsgMapLevel){
return hfb((CJObject*)b, rMsg, uMsgMapLevel + 1);
}

[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
internal static unsafe bool djt(ki* b, uint classId){
if(classId == dwb()) {
return true;
}
byte i, k, l;
if(classId == dwf()) {
l = 1;
}
else {
if(classId == dwg()) {
k = 1;
}
else {
if(classId == cdk()) {
i = 1;
}
else {
i = (byte)(hfx((CJObjectBase*)b, classId) ? 1 : 0);
};
k = i;
};
l = k;
};
return l != 0;
}

/// <summary>
/// Lists the ids djt accepts, dwb through cdk, before the base ids added by hfy.
/// </summary>
internal static unsafe void dju(ki* b, et* rContainer){
hgf(rContainer, dwb());
hgf(rContainer, dwf());
hgf(rContainer, dwg());
hgf(rContainer, cdk());
hfy((CJObjectBase*)b, rContainer);
}

[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
internal static unsafe bool djw(kj* b, uint classId){
if(classId == dwf()) {
return true;
}
byte i, k;
if(classId == dwg()) {
k = 1;
}
else {
if(classId == cdk()) {
i = 1;
}
else {
i = (byte)(hfx((CJObjectBase*)b, classId) ? 1 : 0);
};
k = i;
};
return k != 0;
}

/// <summary>
/// Keeps the same id order that djw checks.
/// </summary>
internal static unsafe void djx(kj* b, et* rContainer){
hgf(rContainer, dwf());
hgf(rContainer, dwg());
hgf(rContainer, cdk());
hfy((CJObjectBase*)b, rContainer);
}

[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
internal static unsafe bool djz(kk* b, uint classId){
if(classId == dwg()) {
return true;
}
byte i;
if(classId == cdk()) {
i = 1;
}
else {
i = (byte)(hfx((CJObjectBase*)b, classId) ? 1 : 0);
};
return i != 0;
}

internal static unsafe void dka(kk* b, et* rContainer){
hgf(rContainer, dwg());
hgf(rContainer, cdk());
hfy((CJObjectBase*)b, rContainer);
}

[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
internal static unsafe bool dkf(kl* b, uint classId){
if(classId == dkb()) {
return true;
}
byte i;
if(classId == dvb()) {
i = 1;
}
else {
i = (byte)(hfx((CJObjectBase*)b, classId) ? 1 : 0);
};
return i != 0;
}

internal static unsafe void dki(kl* b, et* rContainer){
hgf(rContainer, dkb());
hgf(rContainer, dvb());
hfy((CJObjectBase*)b, rContainer);
}

internal static unsafe void dkl(TordaDex.Geometry.km* b){
}

[System.Runtime.CompilerServices.SpecialName]
internal static unsafe kn* dkm(kn* b, kn* p){
int i;
i = *(int*)p;
*(int*)b = i;
if(i != 0) {
hct(i + 40);
}
return b;
}

[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
internal static unsafe bool dkr(kn* b){
int i;
uint k = (uint)(*(int*)b);
if(k != 0u && hdg(k) != null) {
i = 0;
}
else {
i = 1;
};
return (byte)i != 0;
}

/// <summary>
/// Same guard as the copy form: a zero handle makes no call, and otherwise the address 40 bytes
/// past it goes to hct.
/// </summary>
internal static unsafe void dkv(kn* b){
uint i = (uint)(*(int*)b);
if(i != 0u) {
hct(i + 40u);
}
}

[System.Runtime.CompilerServices.SpecialName]
internal static unsafe ko* dkx(ko* b, ko* p){
int i;
i = *(int*)p;
*(int*)b = i;
if(i != 0) {
hct(i + 40);
}
return b;
}

[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
internal static unsafe bool dlc(ko* b){
int i;
uint k = (uint)(*(int*)b);
if(k != 0u && hdg(k) != null) {
i = 0;
}
else {
i = 1;
};
return (byte)i != 0;
}

internal static unsafe void dlg(ko* b){
uint i = (uint)(*(int*)b);
if(i != 0u) {
hct(i + 40u);
}
}

[System.Runtime.CompilerServices.SpecialName]
internal static unsafe kq* dli(kq* b, kq* p){
int i;
i = *(int*)p;
*(int*)b = i;
if(i != 0) {
hct(i + 40);
}
return b;
}

[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
internal static unsafe bool dln(kq* b){
int i;
uint k = (uint)(*(int*)b);
if(k != 0u && hdg(k) != null) {
i = 0;
}
else {
i = 1;
};
return (byte)i != 0;
}

internal static unsafe void dlr(kq* b){
uint i = (uint)(*(int*)b);
if(i != 0u) {
hct(i + 40u);
}
}

[System.Runtime.CompilerServices.SpecialName]
internal static unsafe kr* dlt(kr* b, kr* p){
int i;
i = *(int*)p;
*(int*)b = i;
if(i != 0) {
hct(i + 40);
}
return b;
}

[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
internal static unsafe bool dly(kr* b){
int i;
uint k = (uint)(*(int*)b);
if(k != 0u && hdg(k) != null) {
i = 0;
}
else {
i = 1;
};
return (byte)i != 0;
}

internal static unsafe void dmc(kr* b){
uint i = (uint)(*(int*)b);
if(i != 0u) {
hct(i + 40u);
}
}

[System.Runtime.CompilerServices.SpecialName]
internal static unsafe ks* dme(ks* b, ks* p){
int i;
i = *(int*)p;
*(int*)b = i;
if(i != 0) {
hct(i + 40);
}
return b;
}

[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
internal static unsafe bool dmj(ks* b){
int i;
uint k = (uint)(*(int*)b);
if(k != 0u && hdg(k) != null) {
i = 0;
}
else {
i = 1;
};
return (byte)i != 0;
}

internal static unsafe void dmn(ks* b){
uint i = (uint)(*(int*)b);
if(i != 0u) {
hct(i + 40u);
}
}

[System.Runtime.CompilerServices.SpecialName]
internal static unsafe kt* dmp(kt* b, kt* p){
int i;
i = *(int*)p;
*(int*)b = i;
if(i != 0) {
hct(i + 40);
}
return b;
}

[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
internal static unsafe bool dmu(kt* b){
int i;
uint k = (uint)(*(int*)b);
if(k != 0u && hdg(k) != null) {
i = 0;
}
else {
i = 1;
};
return (byte)i != 0;
}

internal static unsafe void dmy(kt* b){
uint i = (uint)(*(int*)b);
if(i != 0u) {
hct(i + 40u);
}
}

internal static unsafe uint dna(ku* b){
return dwj();
}

[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
internal static unsafe bool dnb(ku* b, uint classId){
if(classId == dwj()) {
return true;
}
byte i;
if(classId == dvn()) {
i = 1;
}
else {
i = (byte)(hfx((CJObjectBase*)b, classId) ? 1 : 0);
};
return i != 0;
}

internal static unsafe void dnc(ku* b, et* rContainer){
hgf(rContainer, dwj());
hgf(rContainer, dvn());
hfy((CJObjectBase*)b, rContainer);
}

[System.Diagnostics.DebuggerStepThrough]
internal static unsafe kv* dnd(kv* b){
System.IntPtr i = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc((object)null);
*(int*)b = (int)i;
return b;
}

[System.Diagnostics.DebuggerStepThrough]
internal static unsafe void dne(kv* b){
nint i = new System.IntPtr(*(int*)b);
System.Runtime.InteropServices.GCHandle k = (System.Runtime.InteropServices.GCHandle)i;
k.Free();
*(int*)b = 0;
}

[System.Diagnostics.DebuggerStepThrough]
internal static unsafe kv* dnf(kv* b, A10Proto.VisualizationCommon.FrameTimeQualityControl t){
nint i = new System.IntPtr(*(int*)b);
System.Runtime.InteropServices.GCHandle k = (System.Runtime.InteropServices.GCHandle)i;
k.Target = t;
return b;
}

/// <summary>
/// Returns the managed object held by the handle. The cast yields null if no target has been set.
/// </summary>
internal static unsafe A10Proto.VisualizationCommon.FrameTimeQualityControl dng(kv* b){
nint i = new System.IntPtr(*(int*)b);
System.Runtime.InteropServices.GCHandle k = (System.Runtime.InteropServices.GCHandle)i;
return (A10Proto.VisualizationCommon.FrameTimeQualityControl)k.Target;
}

internal static unsafe A10Proto.VisualizationCommon.FrameTimeQualityControl dnh(kv* b){
nint i = new System.IntPtr(*(int*)b);
System.Runtime.InteropServices.GCHandle k = (System.Runtime.InteropServices.GCHandle)i;
return (A10Proto.VisualizationCommon.FrameTimeQualityControl)k.Target;
}

internal static unsafe uint dni(la* b){
return dwk();
}

[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
internal static unsafe bool dnj(la* b, uint classId){
if(classId == dwk()) {
return true;
}
byte i, k;
if(classId == dwl()) {
k = 1;
}
else {
if(classId == cdk()) {
i = 1;
}
else {
i = (byte)(hfx((CJObjectBase*)b, classId) ? 1 : 0);
};
k = i;
};
return k != 0;
}

internal static unsafe void dnk(la* b, et* rContainer){
hgf(rContainer, dwk());
hgf(rContainer, dwl());
hgf(rContainer, cdk());
hfy((CJObjectBase*)b, rContainer);
}

internal static unsafe uint dnl(lb* b){
return dwl();
}

[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
internal static unsafe bool dnm(lb* b, uint classId){
if(classId == dwl()) {
return true;
}
byte i;
if(classId == cdk()) {
i = 1;
}
else {
i = (byte)(hfx((CJObjectBase*)b, classId) ? 1 : 0);
};
return i != 0;
}

internal static unsafe void dnn(lb* b, et* rContainer){
hgf(rContainer, dwl());
hgf(rContainer, cdk());
hfy((CJObjectBase*)b, rContainer);
}

internal static unsafe uint dno(lc* b){
return dwm();
}

[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
internal static unsafe bool dnp(lc* b, uint classId){
if(classId == dwm()) {
return true;
}
byte i;
if(classId == dwn()) {
i = 1;
}
else {
i = (byte)(hfx((CJObjectBase*)b, classId) ? 1 : 0);
};
return i != 0;
}

internal static unsafe void dnq(lc* b, et* rContainer){
hgf(rContainer, dwm());
hgf(rContainer, dwn());
hfy((CJObjectBase*)b, rContainer);
}

internal static unsafe uint dnr(ld* b){
return dwn();
}

[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
internal static unsafe bool dns(ld* b, uint classId){
if(classId == dwn()) {
return true;
}
return hfx((CJObjectBase*)b, classId);
}

internal static unsafe void dnt(ld* b, et* rContainer){
hgf(rContainer, dwn());
hfy((CJObjectBase*)b, rContainer);
}

/// <summary>
/// Zeroes the three 4-byte float fields at offsets 0, 4 and 8.
/// </summary>
internal static unsafe TordaDex.Geometry.ew* dnu(TordaDex.Geometry.ew* b){
*(float*)b = 0;
*(float*)((nint)b + 4) = 0;
*(float*)((nint)b + 8) = 0;
return b;
}

internal static unsafe void dnv(TordaDex.Geometry.ew* b){
}

/// <summary>
/// Builds an ew from an le by copying the three floats field by field.
/// </summary>
internal static unsafe TordaDex.Geometry.ew* dnu(TordaDex.Geometry.ew* b, TordaDex.Geometry.le* V){
*(float*)b = *(float*)V;
*(float*)((nint)b + 4) = *(float*)((nint)V + 4);
*(float*)((nint)b + 8) = *(float*)((nint)V + 8);
return b;
}

internal static unsafe void dnw(TordaDex.Geometry.le* b){
}

/// <summary>
/// Returns the address of float component i, at byte offset i*4. For example, i = 2 gives offset 8,
/// the third component. The index is not range-checked, so callers must keep it within 0..2.
/// </summary>
internal static unsafe float* dnx(TordaDex.Geometry.le* b, int i){
return (float*)(i * 4 + (nint)b);
}

/// <summary>
/// Assignment that skips the copy when both pointers are the same, so self-assignment touches
/// nothing.
/// </summary>
internal static unsafe TordaDex.Geometry.le* dny(TordaDex.Geometry.le* b, TordaDex.Geometry.le* V){
if((nint)b != (nint)V) {
*(float*)b = *(float*)V;
*(float*)((nint)b + 4) = *(float*)((nint)V + 4);
*(float*)((nint)b + 8) = *(float*)((nint)V + 8);
}
return b;
}

/// <summary>
/// Writes b minus V component-wise into i and returns i. The zeroing comes first and is then
/// overwritten. Example: (5,3,1) - (2,1,1) gives (3,2,0).
/// </summary>
internal static unsafe TordaDex.Geometry.le* dnz(TordaDex.Geometry.le* b, TordaDex.Geometry.le* i, TordaDex.Geometry.le* V){
*(float*)i = 0;
*(float*)((nint)i + 4) = 0;
*(float*)((nint)i + 8) = 0;
*(float*)i = *(float*)b - *(float*)V;
*(float*)((nint)i + 4) = *(float*)((nint)b + 4) - *(float*)((nint)V + 4);
*(float*)((nint)i + 8) = *(float*)((nint)b + 8) - *(float*)((nint)V + 8);
return i;
}

/// <summary>
/// Scales each component of b by *tVal into i. Example: (1,2,3) with 2 gives (2,4,6).
/// </summary>
internal static unsafe TordaDex.Geometry.le* doa(TordaDex.Geometry.le* b, TordaDex.Geometry.le* i, float* tVal){
*(float*)i = 0;
*(float*)((nint)i + 4) = 0;
*(float*)((nint)i + 8) = 0;
*(float*)i = *tVal * *(float*)b;
*(float*)((nint)i + 4) = *(float*)((nint)b + 4) * *tVal;
*(float*)((nint)i + 8) = *(float*)((nint)b + 8) * *tVal;
return i;
}

/// <summary>
/// Returns the Euclidean length. The components are widened to double and summed, the sum is cast
/// to float, and then the square root is taken. Example: (3,4,0) gives 25, so the result is 5.
/// </summary>
internal static unsafe float dob(TordaDex.Geometry.le* b){
float i;
double k, l;
double m = *(float*)b;
l = *(float*)((nint)b + 4);
k = *(float*)((nint)b + 8);
i = (float)(m * m + l * l + k * k);
return (float)System.Math.Sqrt(i);
}

internal static unsafe uint doc(lf* b){
return dwq();
}

[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
internal static unsafe bool dod(lf* b, uint classId){
if(classId == dwq()) {
return true;
}
byte i;
if(classId == dwr()) {
i = 1;
}
else {
i = (byte)(hfx((CJObjectBase*)b, classId) ? 1 : 0);
};
return i != 0;
}

internal static unsafe void doe(lf* b, et* rContainer){
hgf(rContainer, dwq());
hgf(rContainer, dwr());
hfy((CJObjectBase*)b, rContainer);
}

internal static unsafe uint dof(lg* b){
return dwr();
}

[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
internal static unsafe bool dog(lg* b, uint classId){
if(classId == dwr()) {
return true;
}
return hfx((CJObjectBase*)b, classId);
}

internal static unsafe void doh(lg* b, et* rContainer){
hgf(rContainer, dwr());
hfy((CJObjectBase*)b, rContainer);
}

internal static unsafe uint doi(lh* b){
return dws();
}

[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
internal static unsafe bool doj(lh* b, uint classId){
if(classId == dws()) {
return true;
}
byte i;
if(classId == dwr()) {
i = 1;
}
else {
i = (byte)(hfx((CJObjectBase*)b, classId) ? 1 : 0);
};
return i != 0;
}

internal static unsafe void dok(lh* b, et* rContainer){
hgf(rContainer, dws());
hgf(rContainer, dwr());
hfy((CJObjectBase*)b, rContainer);
}

internal static unsafe uint dol(li* b){
return dwt();
}

[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
internal static unsafe bool dom(li* b, uint classId){
if(classId == dwt()) {
return true;
}
byte i;
if(classId == dwu()) {
i = 1;
}
else {
i = (byte)(hfx((CJObjectBase*)b, classId) ? 1 : 0);
};
return i != 0;
}

internal static unsafe void don(li* b, et* rContainer){
hgf(rContainer, dwt());
hgf(rContainer, dwu());
hfy((CJObjectBase*)b, rContainer);
}

internal static unsafe uint doo(lj* b){
return dwu();
}

[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
internal static unsafe bool dop(lj* b, uint classId){
if(classId == dwu()) {
return true;
}
return hfx((CJObjectBase*)b, classId);
}

internal static unsafe void doq(lj* b, et* rContainer){
hgf(rContainer, dwu());
hfy((CJObjectBase*)b, rContainer);
}

internal static unsafe uint dor(lk* b){
return dwv();
}

[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
internal static unsafe bool dos(lk* b, uint classId){
if(classId == dwv()) {
return true;
}
byte i;
if(classId == dwu()) {
i = 1;
}
else {
i = (byte)(hfx((CJObjectBase*)b, classId) ? 1 : 0);
};
return i != 0;
}

internal static unsafe void dot(lk* b, et* rContainer){
hgf(rContainer, dwv());
hgf(rContainer, dwu());
hfy((CJObjectBase*)b, rContainer);
}

/// <summary>
/// Fills a three-int km from an ll: x from offset 20, y from offset 24 and z from offset 12, in
/// that order. Any zero set beforehand is overwritten.
/// </summary>
internal static unsafe TordaDex.Geometry.km* dou(TordaDex.NImage.ll* b, TordaDex.Geometry.km* i){
*(int*)i = 0;
*(int*)((nint)i + 4) = 0;
*(int*)((nint)i + 8) = 0;
*(int*)i = *(int*)((nint)b + 20);
*(int*)((nint)i + 4) = *(int*)((nint)b + 24);
*(int*)((nint)i + 8) = *(int*)((nint)b + 12);
return i;
}

internal static unsafe uint dow(lm* b){
return dww();
}

[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
internal static unsafe bool dox(lm* b, uint classId){
if(classId == dww()) {
return true;
}
byte i;
if(classId == cdk()) {
i = 1;
}
else {
i = (byte)(hfx((CJObjectBase*)b, classId) ? 1 : 0);
};
return i != 0;
}

internal static unsafe void doy(lm* b, et* rContainer){
hgf(rContainer, dww());
hgf(rContainer, cdk());
hfy((CJObjectBase*)b, rContainer);
}

/// <summary>
/// Runs dwx on b, and deletes the memory only if bit 0 of i is set. Example: i = 1 releases the
/// block, while i = 0 only runs dwx and leaves the storage to the caller. The pointer is returned
/// either way.
/// </summary>
internal static unsafe void* dqe(ln* b, uint i){
dwx(b);
if((i & 1) != 0) {
delete((void*)b);
}
return (void*)b;
}

/// <summary>
/// Zeroes the three 8-byte doubles at offsets 0, 8 and 16.
/// </summary>
internal static unsafe TordaDex.Geometry.bp* dti(TordaDex.Geometry.bp* b){
*(double*)b = 0;
*(double*)((nint)b + 8) = 0;
*(double*)((nint)b + 16) = 0;
return b;
}

[System.Runtime.CompilerServices.SpecialName]
internal static unsafe TordaDex.Geometry.bp* dti(TordaDex.Geometry.bp* b, TordaDex.Geometry.bp* V){
*(double*)b = *(double*)V;
*(double*)((nint)b + 8) = *(double*)((nint)V + 8);
*(double*)((nint)b + 16) = *(double*)((nint)V + 16);
return b;
}

/// <summary>
/// Fills from a raw array of three consecutive doubles starting at pt.
/// </summary>
internal static unsafe TordaDex.Geometry.bp* dti(TordaDex.Geometry.bp* b, double* pt){
*(double*)b = *pt;
*(double*)((nint)b + 8) = *(double*)((nint)pt + 8);
*(double*)((nint)b + 16) = *(double*)((nint)pt + 16);
return b;
}

/// <summary>
/// Address of double component i, at offset i*8. The index is unchecked, so callers keep it within
/// 0..2.
/// </summary>
internal static unsafe double* hjo(TordaDex.Geometry.bp* b, int i){
return (double*)(i * 8 + (nint)b);
}

/// <summary>
/// Writes the component-wise difference b - V into i.
/// </summary>
internal static unsafe TordaDex.Geometry.bp* dtj(TordaDex.Geometry.bp* b, TordaDex.Geometry.bp* i, TordaDex.Geometry.bp* V){
*(double*)i = 0;
*(double*)((nint)i + 8) = 0;
*(double*)((nint)i + 16) = 0;
*(double*)i = *(double*)b - *(double*)V;
*(double*)((nint)i + 8) = *(double*)((nint)b + 8) - *(double*)((nint)V + 8);
*(double*)((nint)i + 16) = *(double*)((nint)b + 16) - *(double*)((nint)V + 16);
return i;
}

/// <summary>
/// Component-wise product of b and V into i, not a dot or cross product. Example: (1,2,3)*(4,5,6)
/// gives (4,10,18).
/// </summary>
internal static unsafe TordaDex.Geometry.bp* cyj(TordaDex.Geometry.bp* b, TordaDex.Geometry.bp* i, TordaDex.Geometry.bp* V){
*(double*)i = 0;
*(double*)((nint)i + 8) = 0;
*(double*)((nint)i + 16) = 0;
*(double*)i = *(double*)V * *(double*)b;
*(double*)((nint)i + 8) = *(double*)((nint)V + 8) * *(double*)((nint)b + 8);
*(double*)((nint)i + 16) = *(double*)((nint)V + 16) * *(double*)((nint)b + 16);
return i;
}

/// <summary>
/// Divides b by *tVal in place. A zero divisor follows IEEE rules and yields infinities or NaN,
/// with no exception.
/// </summary>
internal static unsafe TordaDex.Geometry.bp* dtk(TordaDex.Geometry.bp* b, double* tVal){
*(double*)b = *(double*)b / *tVal;
*(double*)((nint)b + 8) = *(double*)((nint)b + 8) / *tVal;
*(double*)((nint)b + 16) = *(double*)((nint)b + 16) / *tVal;
return b;
}

/// <summary>
/// Returns the squared length with no square root. Example: (1,2,2) gives 9.
/// </summary>
internal static unsafe double dtl(TordaDex.Geometry.bp* b){
double i;
double k, l;
double m = *(double*)b;
l = *(double*)((nint)b + 8);
k = *(double*)((nint)b + 16);
i = m * m + l * l + k * k;
return i;
}

internal static double dtm(){
return 1e-14;
}

/// <summary>
/// Zeroes both doubles of a two-component hx.
/// </summary>
internal static unsafe TordaDex.Geometry.hx* dtn(TordaDex.Geometry.hx* b){
*(double*)b = 0;
*(double*)((nint)b + 8) = 0;
return b;
}

internal static unsafe void dto(TordaDex.Geometry.hx* b){
}

[System.Runtime.CompilerServices.SpecialName]
internal static unsafe TordaDex.Geometry.hx* dtn(TordaDex.Geometry.hx* b, TordaDex.Geometry.hx* V){
*(double*)b = *(double*)V;
*(double*)((nint)b + 8) = *(double*)((nint)V + 8);
return b;
}

/// <summary>
/// Copies two consecutive doubles from pt.
/// </summary>
internal static unsafe TordaDex.Geometry.hx* dtn(TordaDex.Geometry.hx* b, double* pt){
*(double*)b = *pt;
*(double*)((nint)b + 8) = *(double*)((nint)pt + 8);
return b;
}

/// <summary>
/// Zeroes the three ints, then overwrites them with *tx, *ty and *tz.
/// </summary>
internal static unsafe TordaDex.Geometry.km* dwh(TordaDex.Geometry.km* b, int* tx, int* ty, int* tz){
*(int*)b = 0;
*(int*)((nint)b + 4) = 0;
*(int*)((nint)b + 8) = 0;
*(int*)b = *tx;
*(int*)((nint)b + 4) = *ty;
*(int*)((nint)b + 8) = *tz;
return b;
}

internal static unsafe void dwi(TordaDex.Geometry.lp* b){
}

/// <summary>
/// Zeroes the three floats of an le.
/// </summary>
internal static unsafe TordaDex.Geometry.le* dwo(TordaDex.Geometry.le* b){
*(float*)b = 0;
*(float*)((nint)b + 4) = 0;
*(float*)((nint)b + 8) = 0;
return b;
}

[System.Runtime.CompilerServices.SpecialName]
internal static unsafe TordaDex.Geometry.le* dwo(TordaDex.Geometry.le* b, TordaDex.Geometry.le* V){
*(float*)b = *(float*)V;
*(float*)((nint)b + 4) = *(float*)((nint)V + 4);
*(float*)((nint)b + 8) = *(float*)((nint)V + 8);
return b;
}

/// <summary>
/// Squared length of a float vector, computed in double and narrowed to float without a square
/// root. Compare dob, which takes the root.
/// </summary>
internal static unsafe float dwp(TordaDex.Geometry.le* b){
float i;
double k, l;
double m = *(float*)b;
l = *(float*)((nint)b + 4);
k = *(float*)((nint)b + 8);
i = (float)(m * m + l * l + k * k);
return i;
}

/// <summary>
/// Copies the int at offset 8 of b into the iterator i. Both overloads read the same field.
/// </summary>
internal static unsafe ke* dwz(ln* b, ke* i){
*(int*)i = *(int*)((nint)b + 8);
return i;
}

internal static unsafe kf* dwz(ln* b, kf* i){
*(int*)i = *(int*)((nint)b + 8);
return i;
}

/// <summary>
/// Reads the field at offset 8 and passes it with offsets +8, +0 and +4 to heo, together with the
/// iterator's node. If heo returns a node, that node's QString at offset 16 goes to hcy and the
/// node is deleted. The count at offset 4 is decremented in every case, even when heo returns null.
/// </summary>
internal static unsafe void dxa(ln* b, ke* it){
lr* i;
int k = *(int*)((nint)b + 8);
i = (lr*)heo((QMapPrivateBase*)b, *(int*)it, k + 8, k, k + 4);
if(i != null) {
hcy((QString*)((nint)i + 16));
delete((void*)i);
}
*(int*)((nint)b + 4) = *(int*)((nint)b + 4) + -1;
}

/// <summary>
/// Wraps a raw node pointer as an iterator value.
/// </summary>
internal static unsafe ke* dxb(ke* b, lr* p){
*(int*)b = (int)p;
return b;
}

[System.Runtime.CompilerServices.SpecialName]
internal static unsafe ke* dxb(ke* b, ke* it){
*(int*)b = *(int*)it;
return b;
}

[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
internal static unsafe bool dxc(kf* b, kf* it){
int i;
if(*(int*)b == *(int*)it) {
i = 0;
}
else {
i = 1;
};
return (byte)i != 0;
}

/// <summary>
/// The node's QString sits 16 bytes into the node, and the uint sits at offset 20, as dxe shows.
/// </summary>
internal static unsafe QString* dxd(kf* b){
return (QString*)(*(int*)b + 16);
}

internal static unsafe uint* dxe(kf* b){
return (uint*)(*(int*)b + 20);
}

internal static unsafe QString* dxf(kf* b){
return (QString*)(*(int*)b + 16);
}

/// <summary>
/// Moves the iterator on through fvv and returns the same iterator, so the result is the updated
/// position.
/// </summary>
internal static unsafe kf* dxg(kf* b){
fvv(b);
return b;
}

/// <summary>
/// Same allocate-then-construct pattern as dio, using 16 bytes and fvx. The raw block is deleted if
/// fvx throws.
/// </summary>
internal static unsafe kg* dxh(kg* b){
lx* i = (lx*)@new(16u);
bool constructed = false;
lx* k;
try {
k = (i != null) ? fvx(i) : null;
constructed = true;
}
finally {
if(!constructed) {
delete((void*)i);
}
}
*(int*)b = (int)k;
return b;
}

[System.Runtime.CompilerServices.SpecialName]
internal static unsafe kg* dxh(kg* b, kg* l){
int i;
i = *(int*)l;
*(int*)b = i;
hct(i + 4);
return b;
}

/// <summary>
/// Passes the QString at offset 16 to hcy first, then deletes the node only when bit 0 of i is set,
/// in the same flag pattern as dqe.
/// </summary>
internal static unsafe void* dym(lr* b, uint i){
hcy((QString*)((nint)b + 16));
if((i & 1) != 0) {
delete((void*)b);
}
return (void*)b;
}

/// <summary>
/// Handles only the QString at offset 16 and never frees the node itself.
/// </summary>
internal static unsafe void dyn(lr* b){
hcy((QString*)((nint)b + 16));
}

/// <summary>
/// Dot product of two double vectors. Example: (1,2,3)·(4,5,6) = 10 + 4 + 18 = 32.
/// </summary>
internal static unsafe double ebl(TordaDex.Geometry.bp* V1, TordaDex.Geometry.bp* V2){
double b = *(double*)((nint)V1 + 8) * *(double*)((nint)V2 + 8) + (*(double*)V1 * *(double*)V2 + 0) + *(double*)((nint)V1 + 16) * *(double*)((nint)V2 + 16);
return b;
}

/// <summary>
/// Zeroes the three int fields of an lp.
/// </summary>
internal static unsafe TordaDex.Geometry.lp* edq(TordaDex.Geometry.lp* b){
*(int*)b = 0;
*(int*)((nint)b + 4) = 0;
*(int*)((nint)b + 8) = 0;
return b;
}

/// <summary>
/// Float dot product, summed as y, then x, then z. The sum order can change the low bits of the
/// result.
/// </summary>
internal static unsafe float edw(TordaDex.Geometry.le* V1, TordaDex.Geometry.le* V2){
float b = *(float*)((nint)V1 + 4) * *(float*)((nint)V2 + 4) + *(float*)V1 * *(float*)V2 + *(float*)((nint)V1 + 8) * *(float*)((nint)V2 + 8);
return b;
}

/// <summary>
/// Stores a raw node pointer in a kf iterator.
/// </summary>
internal static unsafe kf* eee(kf* b, lr* p){
*(int*)b = (int)p;
return b;
}

[System.Runtime.CompilerServices.SpecialName]
internal static unsafe ls* eeh(ls* b, ls* it){
*(int*)b = *(int*)it;
return b;
}
}
