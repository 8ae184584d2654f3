/*
 * Declares delegate types for OCI entry points covering handle attributes, binding, call
 * interruption and the object cache. Every delegate returns the OCI status as Int32, with 0
 * meaning success. Most signatures appear twice, as an underscore-prefixed name and a descriptive
 * alias with identical parameters, so either type can wrap the same native function pointer.
 * Attribute get and set each come in an IntPtr form for arbitrary buffers and a ref Int32 form for
 * integer attributes.
 */
using System;

using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Devart.Odac
{
	/// <summary>
	/// attributep is the address of caller storage that receives the value. For text attributes,
	/// OCI stores a pointer to its own text there and writes the byte length through sizep when
	/// that is not IntPtr.Zero.
	/// </summary>
	public delegate Int32 _OCIAttrGet1(IntPtr trgthndlp,
	                                   UInt32 trghndltyp,
	                                   IntPtr attributep,
	                                   IntPtr sizep,
	                                   UInt32 attrtype,
	                                   IntPtr errhp);

	public delegate Int32 OciAttrGetter(IntPtr trgthndlp,
	                                    UInt32 trghndltyp,
	                                    IntPtr attributep,
	                                    IntPtr sizep,
	                                    UInt32 attrtype,
	                                    IntPtr errhp);
	
	/// <summary>
	/// Integer form: the ref passes the managed variable's address, so a 4-byte attribute lands
	/// directly in it. It suits only attributes no wider than four bytes.
	/// </summary>
	public delegate Int32 _OCIAttrGet2(IntPtr trgthndlp,
	                                   UInt32 trghndltyp,
	                                   ref Int32 attributep,
	                                   IntPtr sizep,
	                                   UInt32 attrtype,
	                                   IntPtr errhp);

	public delegate Int32 OciAttrGetterInt(IntPtr trgthndlp,
	                                       UInt32 trghndltyp,
	                                       ref Int32 attributep,
	                                       IntPtr sizep,
	                                       UInt32 attrtype,
	                                       IntPtr errhp);
	
	/// <summary>
	/// size is the byte length of the value at attributep. Text attributes need the real string
	/// length, while fixed-size attributes take their size from the attribute type.
	/// </summary>
	public delegate Int32 _OCIAttrSet1(IntPtr trgthndlp,
	                                   UInt32 trghndltyp,
	                                   IntPtr attributep,
	                                   UInt32 size,
	                                   UInt32 attrtype,
	                                   IntPtr errhp);

	public delegate Int32 OciAttrSetter(IntPtr trgthndlp,
	                                    UInt32 trghndltyp,
	                                    IntPtr attributep,
	                                    UInt32 size,
	                                    UInt32 attrtype,
	                                    IntPtr errhp);

	/// <summary>
	/// Handy for integer attributes: put the number in attributep and pass 0 or 4 as size.
	/// </summary>
	public delegate Int32 _OCIAttrSet2(IntPtr trgthndlp,
	                                   UInt32 trghndltyp,
	                                   ref Int32 attributep,
	                                   UInt32 size,
	                                   UInt32 attrtype,
	                                   IntPtr errhp);

	public delegate Int32 OciAttrSetterInt(IntPtr trgthndlp,
	                                       UInt32 trghndltyp,
	                                       ref Int32 attributep,
	                                       UInt32 size,
	                                       UInt32 attrtype,
	                                       IntPtr errhp);

	/// <summary>
	/// The skip values are byte strides between consecutive elements. For example, when value,
	/// indicator, length and return code all sit in the same 24-byte record, all four skips are 24.
	/// </summary>
	public delegate Int32 _OCIBindArrayOfStruct(IntPtr bindp,
	                                            IntPtr errhp,
	                                            UInt32 pvskip,
	                                            UInt32 indskip,
	                                            UInt32 alskip,
	                                            UInt32 rcskip);

	public delegate Int32 OciBindArrayHandler(IntPtr bindp,
	                                          IntPtr errhp,
	                                          UInt32 pvskip,
	                                          UInt32 indskip,
	                                          UInt32 alskip,
	                                          UInt32 rcskip);

	/// <summary>
	/// placeholder points at the name text and placeh_len is its byte length, so ":ID" gives 3. OCI
	/// keeps the valuep, indp, alenp and rcodep addresses and uses them at execute time, so that
	/// memory must stay allocated and fixed in place until the statement has run. maxarr_len is
	/// nonzero only for array binds, where curelep holds the element count.
	/// </summary>
	public delegate Int32 _OCIBindByName(IntPtr stmtp,
	                                     ref IntPtr bindpp,
	                                     IntPtr errhp,
	                                     IntPtr placeholder,
	                                     Int32 placeh_len,
	                                     IntPtr valuep,
	                                     Int32 value_sz,
	                                     UInt16 dty,
	                                     IntPtr indp,
	                                     IntPtr alenp,
	                                     IntPtr rcodep,
	                                     UInt32 maxarr_len,
	                                     IntPtr curelep,
	                                     UInt32 mode);

	public delegate Int32 OciBindByNameFunc(IntPtr stmtp,
	                                        ref IntPtr bindpp,
	                                        IntPtr errhp,
	                                        IntPtr placeholder,
	                                        Int32 placeh_len,
	                                        IntPtr valuep,
	                                        Int32 value_sz,
	                                        UInt16 dty,
	                                        IntPtr indp,
	                                        IntPtr alenp,
	                                        IntPtr rcodep,
	                                        UInt32 maxarr_len,
	                                        IntPtr curelep,
	                                        UInt32 mode);

	/// <summary>
	/// Positions start at 1 and follow the order of placeholders in the statement text. The buffer
	/// rules are the same as for _OCIBindByName.
	/// </summary>
	public delegate Int32 _OCIBindByPos(IntPtr stmtp,
	                                    ref IntPtr bindpp,
	                                    IntPtr errhp,
	                                    UInt32 position,
	                                    IntPtr valuep,
	                                    Int32 value_sz,
	                                    UInt16 dty,
	                                    IntPtr indp,
	                                    IntPtr alenp,
	                                    IntPtr rcodep,
	                                    UInt32 maxarr_len,
	                                    IntPtr curelep,
	                                    UInt32 mode);

	public delegate Int32 OciBindByPosFunc(IntPtr stmtp,
	                                       ref IntPtr bindpp,
	                                       IntPtr errhp,
	                                       UInt32 position,
	                                       IntPtr valuep,
	                                       Int32 value_sz,
	                                       UInt16 dty,
	                                       IntPtr indp,
	                                       IntPtr alenp,
	                                       IntPtr rcodep,
	                                       UInt32 maxarr_len,
	                                       IntPtr curelep,
	                                       UInt32 mode);

	/// <summary>
	/// icbfp and ocbfp are native function pointers matching the TOCICallbackInBind and
	/// TOCICallbackOutBind shapes. Any delegate they were made from must stay referenced for as
	/// long as the bind can be executed, or native code would call reclaimed memory.
	/// </summary>
	public delegate Int32 _OCIBindDynamic(IntPtr bindp,
	                                      IntPtr errhp,
	                                      IntPtr ictxp,
	                                      IntPtr icbfp,
	                                      IntPtr octxp,
	                                      IntPtr ocbfp);

	public delegate Int32 OciBindDynamicFunc(IntPtr bindp,
	                                         IntPtr errhp,
	                                         IntPtr ictxp,
	                                         IntPtr icbfp,
	                                         IntPtr octxp,
	                                         IntPtr ocbfp);

	public delegate Int32 _OCIBindObject(IntPtr bindp,
	                                     IntPtr errhp,
	                                     IntPtr otype,
	                                     IntPtr pgvpp,
	                                     IntPtr pvszsp,
	                                     IntPtr indpp,
	                                     IntPtr indszp);

	public delegate Int32 OciBindObjectFunc(IntPtr bindp,
	                                        IntPtr errhp,
	                                        IntPtr otype,
	                                        IntPtr pgvpp,
	                                        IntPtr pvszsp,
	                                        IntPtr indpp,
	                                        IntPtr indszp);

	/// <summary>
	/// Interrupts an OCI call in progress on hndlp, and can be issued from a thread other than the
	/// one blocked in that call.
	/// </summary>
	public delegate Int32 _OCIBreak(IntPtr hndlp,
	                                IntPtr errhp);

	public delegate Int32 OciBreakFunc(IntPtr hndlp,
	                                   IntPtr errhp);

	/// <summary>
	/// get is marshaled as a function pointer for the duration of this call, so native code may
	/// invoke it during the flush. The @ prefix is needed because ref is a C# keyword, and OCI
	/// writes a reference back through it.
	/// </summary>
	public delegate Int32 _OCICacheFlush(IntPtr env,
	                                     IntPtr err,
	                                     IntPtr svc,
	                                     IntPtr context,
	                                     Devart.Odac.TGetFlushRef get,
	                                     ref IntPtr @ref);

	/// <summary>
	/// Takes FlushRefGetter instead of TGetFlushRef. The two have the same shape but are distinct
	/// delegate types, so an instance of one has to be wrapped before it can be passed as the
	/// other.
	/// </summary>
	public delegate Int32 OciCacheFlushFunc(IntPtr env,
	                                        IntPtr err,
	                                        IntPtr svc,
	                                        IntPtr context,
	                                        FlushRefGetter get,
	                                        ref IntPtr @ref);

	/// <summary>
	/// Releases the objects cached for the service context; unlike its neighbours, no alias is
	/// declared for it.
	/// </summary>
	public delegate Int32 _OCICacheFree(IntPtr env,
	                                    IntPtr err,
	                                    IntPtr svc);
}
