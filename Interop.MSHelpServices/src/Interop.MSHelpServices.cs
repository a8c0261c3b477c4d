/*
 * Declares managed views of a help-services COM library, so .NET code can call it through runtime
 * callable wrappers; no member here has a managed body, and the runtime forwards each call to the
 * COM object behind the wrapper. A typical path creates HxRegistryWalkerClass (or writes new
 * HxRegistryWalker()), calls RegisteredNamespaceList, and reads IHxRegNamespace items from the
 * list it returns. From an IHxCollection, AttributeNames leads to IHxAttrName items, whose
 * AttributeValues lead to IHxAttrValue items; the lists offer, in varying combinations, positional
 * access, a VARIANT-keyed Item, a vtable enumerator and foreach. All state lives in the COM
 * objects, so the GUIDs, member order, DispIds and marshaling attributes must match the COM type
 * library exactly. The enums supply the property ids and cancel status that cross these calls as
 * 32-bit ints.
 */
namespace MSHelpServices
{
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// A vtable-only enumerator over IHxAttrName items, following the COM IEnumXXX pattern:
    /// InterfaceIsIUnknown means it has no IDispatch, so its four methods occupy the vtable slots
    /// after the three IUnknown slots, in declaration order. FRestricted marks it in the type
    /// library as hidden from macro and scripting clients. The GUID is the IID the runtime passes
    /// to QueryInterface when a returned object is cast to this interface, so a changed GUID makes
    /// that cast fail with InvalidCastException.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("314111D0-A502-11D2-BBCA-00C04F8EC294")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FRestricted)]
    public interface IEnumHxAttrName
    {
        /// <summary>
        /// Next asks for celt items and reports in pceltFetched how many arrived; the out parameter
        /// holds one interface, so only celt = 1 fits it. The method returns void and PreserveSig
        /// is not set, so a failing HRESULT is thrown as COMException, but the S_FALSE that marks
        /// the end of the sequence is a success code and throws nothing. A loop must therefore stop
        /// when pceltFetched is 0. Example: on a two-item enumerator, three calls report 1, 1, 0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Next([System.Runtime.InteropServices.In()] uint celt, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out IHxAttrName ppIHxAttrName, out uint pceltFetched);
        
        /// <summary>
        /// By the IEnumXXX convention, Reset moves the cursor back to the first item, so the next
        /// Next call starts the sequence over.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Reset();
        
        /// <summary>
        /// Skip advances the cursor by celt items without returning them; by the IEnumXXX
        /// convention a skip past the end returns S_FALSE, which raises no exception here. Example:
        /// on five items, Skip(3) followed by Next(1, ...) delivers the fourth item.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Skip([System.Runtime.InteropServices.In()] uint celt);
        
        /// <summary>
        /// Clone hands back a second enumerator at the same position; by the IEnumXXX convention
        /// the two then advance separately, so one can look ahead without moving the other. The new
        /// COM reference gets its own runtime wrapper.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Clone([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out IEnumHxAttrName ppEnum);
    }
    
    /// <summary>
    /// Enumerator over IHxAttrValue items, with the same IUnknown-only layout, restricted flag and
    /// IEnumXXX contract as IEnumHxAttrName; IHxAttrValueList.EnumAttrValue returns it. Its
    /// declaration order fixes the vtable, so the methods must stay Next, Reset, Skip, Clone.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("314111D6-A502-11D2-BBCA-00C04F8EC294")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FRestricted)]
    public interface IEnumHxAttrValue
    {
        /// <summary>
        /// Next delivers at most one IHxAttrValue through its single out slot; the end shows up
        /// only as pceltFetched = 0, since the S_FALSE that signals it is not thrown.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Next([System.Runtime.InteropServices.In()] uint celt, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out IHxAttrValue ppIHxAttrValue, out uint pceltFetched);
        
        /// <summary>
        /// Reset rewinds this enumerator to its first value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Reset();
        
        /// <summary>
        /// Skip passes over celt values without fetching them; running past the end is a success
        /// code, not an exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Skip([System.Runtime.InteropServices.In()] uint celt);
        
        /// <summary>
        /// Clone returns an independent IEnumHxAttrValue at the current position.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Clone([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out IEnumHxAttrValue ppEnum);
    }
    
    /// <summary>
    /// Enumerator over IHxAttribute items with the same vtable layout and IEnumXXX contract as the
    /// other IEnumHx interfaces; IHxAttributeList.EnumAttribute returns it.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("314111AD-A502-11D2-BBCA-00C04F8EC294")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FRestricted)]
    public interface IEnumHxAttribute
    {
        /// <summary>
        /// Next fetches one IHxAttribute per call; test pceltFetched for 0 to end the loop, because
        /// the end-of-sequence code throws nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Next([System.Runtime.InteropServices.In()] uint celt, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out IHxAttribute ppIHxAttribute, out uint pceltFetched);
        
        /// <summary>
        /// Reset returns the cursor to the first attribute.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Reset();
        
        /// <summary>
        /// Skip moves celt attributes ahead; for example, Skip(2) on a fresh enumerator makes the
        /// next Next return the third attribute.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Skip([System.Runtime.InteropServices.In()] uint celt);
        
        /// <summary>
        /// Clone gives a separate enumerator at the same position, each with its own wrapper.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Clone([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out IEnumHxAttribute ppEnum);
    }
    
    /// <summary>
    /// Enumerator over IHxRegFilter items, laid out like the other IEnumHx interfaces: four methods
    /// in fixed vtable order after IUnknown, hidden from scripting by FRestricted.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("3141121C-A502-11D2-BBCA-00C04F8EC294")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FRestricted)]
    public interface IEnumHxRegFilter
    {
        /// <summary>
        /// Next yields one IHxRegFilter per call; pceltFetched = 0 marks the end because S_FALSE is
        /// not turned into an exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Next([System.Runtime.InteropServices.In()] uint celt, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out IHxRegFilter ppIHxRegFilter, out uint pceltFetched);
        
        /// <summary>
        /// Reset starts the filter sequence again from the first filter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Reset();
        
        /// <summary>
        /// Skip passes over celt filters; going past the end is reported by a success code, not an
        /// exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Skip([System.Runtime.InteropServices.In()] uint celt);
        
        /// <summary>
        /// Clone returns another filter enumerator starting where this one stands.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Clone([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out IEnumHxRegFilter ppEnum);
    }
    
    /// <summary>
    /// Enumerator over IHxRegNamespace items, with the same IUnknown-only layout and IEnumXXX
    /// contract as the other IEnumHx interfaces.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("314111F5-A502-11D2-BBCA-00C04F8EC294")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FRestricted)]
    public interface IEnumHxRegNamespace
    {
        /// <summary>
        /// Next writes at most one IHxRegNamespace; a loop ends when pceltFetched comes back 0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Next([System.Runtime.InteropServices.In()] uint celt, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out IHxRegNamespace ppIHxRegNamespace, out uint pceltFetched);
        
        /// <summary>
        /// Reset rewinds to the first namespace.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Reset();
        
        /// <summary>
        /// Skip advances by celt namespaces without returning them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Skip([System.Runtime.InteropServices.In()] uint celt);
        
        /// <summary>
        /// Clone gives an independent namespace enumerator at the same position.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Clone([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out IEnumHxRegNamespace ppEnum);
    }
    
    /// <summary>
    /// Enumerator over IHxRegPlugIn items, laid out like the other IEnumHx interfaces, with the
    /// vtable order Next, Reset, Skip, Clone.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("3141120C-A502-11D2-BBCA-00C04F8EC294")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FRestricted)]
    public interface IEnumHxRegPlugIn
    {
        /// <summary>
        /// Next returns one IHxRegPlugIn per call; pceltFetched of 0 marks the end, since that
        /// result is not thrown.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Next([System.Runtime.InteropServices.In()] uint celt, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out IHxRegPlugIn ppIHxRegPlugIn, out uint pceltFetched);
        
        /// <summary>
        /// Reset brings the cursor back to the first plug-in.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Reset();
        
        /// <summary>
        /// Skip moves celt plug-ins ahead without fetching them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Skip([System.Runtime.InteropServices.In()] uint celt);
        
        /// <summary>
        /// Clone returns a separate plug-in enumerator at the current position.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Clone([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out IEnumHxRegPlugIn ppEnum);
    }
    
    /// <summary>
    /// Enumerator over IHxRegTitle items, with the same IUnknown-only layout and IEnumXXX contract
    /// as the other IEnumHx interfaces.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("31411204-A502-11D2-BBCA-00C04F8EC294")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FRestricted)]
    public interface IEnumHxRegTitle
    {
        /// <summary>
        /// Next fetches one IHxRegTitle; stop when pceltFetched is 0, as S_FALSE raises no
        /// exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Next([System.Runtime.InteropServices.In()] uint celt, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out IHxRegTitle ppIHxRegTitle, out uint pceltFetched);
        
        /// <summary>
        /// Reset rewinds to the first title.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Reset();
        
        /// <summary>
        /// Skip advances by celt titles; for example, Skip(1) then Next returns the second title.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Skip([System.Runtime.InteropServices.In()] uint celt);
        
        /// <summary>
        /// Clone gives an independent title enumerator at the same position.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Clone([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out IEnumHxRegTitle ppEnum);
    }
    
    /// <summary>
    /// Enumerator over IHxTopic items, laid out like the other IEnumHx interfaces and restricted
    /// from scripting clients.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("31411195-A502-11D2-BBCA-00C04F8EC294")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FRestricted)]
    public interface IEnumHxTopic
    {
        /// <summary>
        /// Next hands back one IHxTopic per call; the loop ends on pceltFetched = 0 because the
        /// end-of-sequence code is a success.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Next([System.Runtime.InteropServices.In()] uint celt, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out IHxTopic ppIHxTopic, out uint pceltFetched);
        
        /// <summary>
        /// Reset starts the topic sequence over.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Reset();
        
        /// <summary>
        /// Skip passes over celt topics without returning them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Skip([System.Runtime.InteropServices.In()] uint celt);
        
        /// <summary>
        /// Clone returns another topic enumerator at the same position.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Clone([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out IEnumHxTopic ppEnum);
    }
    
    /// <summary>
    /// One attribute name of a collection, with a display form, a flag word and the list of values
    /// it can take. With no InterfaceTypeAttribute the runtime treats the interface as dual, so
    /// vtable calls use the slots after the seven IUnknown and IDispatch slots, in declaration
    /// order; the FDual, FNonExtensible and FDispatchable flags only describe it in type-library
    /// terms. Reordering the members shifts every later slot and sends calls to the wrong COM
    /// method.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("314111D2-A502-11D2-BBCA-00C04F8EC294")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IHxAttrName
    {
        /// <summary>
        /// GetProperty returns the property selected by propid as a VARIANT, which arrives boxed as
        /// object; the COM side decides its type, so callers cast or test it. Any failing HRESULT
        /// is thrown as COMException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.InteropServices.DispIdAttribute(70656)]
        object GetProperty([System.Runtime.InteropServices.In()] HxQueryPropId propid);
        
        /// <summary>
        /// SetProperty sends var to the COM object as a VARIANT under the id in propid; the @
        /// prefix only lets the parameter be named var. A failing HRESULT is thrown as
        /// COMException, and since the method returns nothing, that exception is the only sign of
        /// failure.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(70657)]
        void SetProperty([System.Runtime.InteropServices.In()] HxQueryPropId propid, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object @var);
        
        /// <summary>
        /// Name declares only a getter, so it is read-only from managed code; the only write path
        /// declared on this interface is SetProperty.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(70658)]
        string Name
        {
            // The BSTR returned by the COM side is copied into a managed string and then freed by
            // the marshaler; a null BSTR arrives as null.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.InteropServices.DispIdAttribute(70658)]
            get;
        }
        
        /// <summary>
        /// DisplayName is a second read-only BSTR, separate from Name, copied into a managed string
        /// on each read.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(70659)]
        string DisplayName
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.InteropServices.DispIdAttribute(70659)]
            get;
        }
        
        /// <summary>
        /// Flag comes back as a raw 32-bit int; nothing in these declarations gives its bits a
        /// meaning.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(70660)]
        int Flag
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(70660)]
            get;
        }
        
        /// <summary>
        /// AttributeValues links this name to its IHxAttrValueList, the second step of the path
        /// that starts at IHxCollection.AttributeNames.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(70661)]
        IHxAttrValueList AttributeValues
        {
            // UnmanagedType.Interface marshals the returned pointer as IHxAttrValueList; a null
            // pointer becomes null, so check before use.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.InteropServices.DispIdAttribute(70661)]
            get;
        }
    }
    
    /// <summary>
    /// Dual list of IHxAttrName items, returned by IHxCollection.AttributeNames. It offers four
    /// ways in: Count with ItemAt, Item with a VARIANT key, EnumAttrName for a vtable enumerator,
    /// and GetEnumerator for foreach. Extending IEnumerable lets C# foreach bind to the redeclared
    /// GetEnumerator.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("314111CE-A502-11D2-BBCA-00C04F8EC294")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IHxAttrNameList : System.Collections.IEnumerable
    {
        /// <summary>
        /// Count is fetched from the COM object on every read, so a loop bound should be taken once
        /// into a local instead of being re-read on each pass.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(71168)]
        int Count
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(71168)]
            get;
        }
        
        /// <summary>
        /// ItemAt selects an entry by int position and returns its IHxAttrName; a failing HRESULT
        /// is thrown as COMException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(71169)]
        IHxAttrName ItemAt([System.Runtime.InteropServices.In()] int index);
        
        /// <summary>
        /// EnumAttrName returns a new IEnumHxAttrName for walking with Next, Skip and Clone; filter
        /// and options pass through as raw ints whose meaning the COM side decides.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(71170)]
        IEnumHxAttrName EnumAttrName([System.Runtime.InteropServices.In()] int filter, [System.Runtime.InteropServices.In()] int options);
        
        /// <summary>
        /// The custom marshaler turns the IEnumVARIANT returned by the COM side into a managed
        /// IEnumerator; -4 is the standard DISPID_NEWENUM that COM uses for a collection's
        /// enumerator. The new modifier hides IEnumerable.GetEnumerator, so foreach picks this
        /// marshaled version. Each element arrives as object, and a foreach typed as IHxAttrName
        /// casts it, which queries the COM object for that interface. The two MarshalType literals
        /// are joined at compile time into one assembly-qualified name, so the split does not
        /// change the value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMar" +
            "shalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        new System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// Item takes its key as a VARIANT, so the caller may pass any value a VARIANT can carry,
        /// such as an int or a string; which kinds and values it accepts is up to the COM object,
        /// and a failing HRESULT is thrown as COMException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(71171)]
        IHxAttrName Item([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object index);
    }
    
    /// <summary>
    /// One value an attribute name can take, with a display form and a flag word; it repeats the
    /// GetProperty/SetProperty shape of IHxAttrName under its own IID and DispIds.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("314111D8-A502-11D2-BBCA-00C04F8EC294")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IHxAttrValue
    {
        /// <summary>
        /// GetProperty returns the selected property as a VARIANT boxed into object; HxQueryPropId
        /// is shared with IHxAttrName and IHxAttribute, so the same ids select properties on all
        /// three.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.InteropServices.DispIdAttribute(71424)]
        object GetProperty([System.Runtime.InteropServices.In()] HxQueryPropId propid);
        
        /// <summary>
        /// SetProperty converts var into a VARIANT on the way in: a managed int becomes VT_I4, a
        /// string VT_BSTR, a bool VT_BOOL.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(71425)]
        void SetProperty([System.Runtime.InteropServices.In()] HxQueryPropId propid, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object @var);
        
        /// <summary>
        /// Value is the raw value string, read-only here; each read copies a fresh BSTR into a
        /// managed string.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(71426)]
        string Value
        {
            // A null BSTR from the COM side comes back as a null string, not an empty one.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.InteropServices.DispIdAttribute(71426)]
            get;
        }
        
        /// <summary>
        /// DisplayValue is the display form of the value, a BSTR separate from Value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(71427)]
        string DisplayValue
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.InteropServices.DispIdAttribute(71427)]
            get;
        }
        
        /// <summary>
        /// Flag is a raw 32-bit int from the COM side, with no bit meanings given in these
        /// declarations.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(71428)]
        int Flag
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(71428)]
            get;
        }
    }
    
    /// <summary>
    /// Dual list of IHxAttrValue items, returned by IHxAttrName.AttributeValues. It mirrors
    /// IHxAttrNameList member for member, differing only in IID, DispIds and item types, so code
    /// written for one list reads the other the same way.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("314111D4-A502-11D2-BBCA-00C04F8EC294")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IHxAttrValueList : System.Collections.IEnumerable
    {
        
        /// <summary>
        /// Each read of Count is a COM call; cache it before looping with ItemAt.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(71936)]
        int Count
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(71936)]
            get;
        }
        
        /// <summary>
        /// ItemAt returns the IHxAttrValue at an int position; a failing HRESULT is thrown as
        /// COMException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(71937)]
        IHxAttrValue ItemAt([System.Runtime.InteropServices.In()] int index);
        
        /// <summary>
        /// EnumAttrValue returns a vtable enumerator over values; filter and options are raw ints
        /// passed through unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(71938)]
        IEnumHxAttrValue EnumAttrValue([System.Runtime.InteropServices.In()] int filter, [System.Runtime.InteropServices.In()] int options);
        
        /// <summary>
        /// Same enumerator wrapping as IHxAttrNameList.GetEnumerator: the custom marshaler adapts
        /// the returned IEnumVARIANT, and new makes foreach bind here rather than to
        /// IEnumerable.GetEnumerator. Items arrive as object and a typed foreach casts them to
        /// IHxAttrValue.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMar" +
            "shalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        new System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// Item looks a value up by a VARIANT key; the COM object decides which key kinds it
        /// accepts.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(71939)]
        IHxAttrValue Item([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object index);
    }
    
    /// <summary>
    /// A single name/value pair with display forms for both, holding in one object what IHxAttrName
    /// and IHxAttrValue keep apart; it has no flag word and no value list.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("314111A9-A502-11D2-BBCA-00C04F8EC294")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IHxAttribute
    {
        /// <summary>
        /// GetProperty selects a property by HxQueryPropId and returns it as a VARIANT whose type
        /// the COM side chooses.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.InteropServices.DispIdAttribute(69888)]
        object GetProperty([System.Runtime.InteropServices.In()] HxQueryPropId propid);
        
        /// <summary>
        /// SetProperty writes var as a VARIANT; since the method returns void, a COMException is
        /// the only report of failure.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(69889)]
        void SetProperty([System.Runtime.InteropServices.In()] HxQueryPropId propid, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object @var);
        
        /// <summary>
        /// Name is the raw attribute name, read-only here.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(69890)]
        string Name
        {
            // The returned BSTR is copied and freed by the marshaler; null maps to null.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.InteropServices.DispIdAttribute(69890)]
            get;
        }
        
        /// <summary>
        /// Value is the raw attribute value; no setter is declared, so SetProperty with
        /// HxQueryProp_Value is the only write path here.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(69891)]
        string Value
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.InteropServices.DispIdAttribute(69891)]
            get;
        }
        
        /// <summary>
        /// DisplayName is the display form of Name, read as its own BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(69892)]
        string DisplayName
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.InteropServices.DispIdAttribute(69892)]
            get;
        }
        
        /// <summary>
        /// DisplayValue is the display form of Value, read as its own BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(69893)]
        string DisplayValue
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.InteropServices.DispIdAttribute(69893)]
            get;
        }
    }
    
    /// <summary>
    /// Dual list of IHxAttribute items with the same shape as the other attribute lists: Count and
    /// ItemAt, a vtable enumerator, foreach support and VARIANT-keyed Item.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("314111AB-A502-11D2-BBCA-00C04F8EC294")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IHxAttributeList : System.Collections.IEnumerable
    {
        
        /// <summary>
        /// Count is fetched from COM on each access; read it once before a loop.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(70400)]
        int Count
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(70400)]
            get;
        }
        
        /// <summary>
        /// ItemAt returns the IHxAttribute at an int position; a failing HRESULT is thrown as
        /// COMException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(70401)]
        IHxAttribute ItemAt([System.Runtime.InteropServices.In()] int index);
        
        /// <summary>
        /// EnumAttribute returns an IEnumHxAttribute; filter and options pass through as raw ints.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(70402)]
        IEnumHxAttribute EnumAttribute([System.Runtime.InteropServices.In()] int filter, [System.Runtime.InteropServices.In()] int options);
        
        /// <summary>
        /// DISPID_NEWENUM (-4) plus the custom marshaler turn the COM IEnumVARIANT into an
        /// IEnumerator, and new makes foreach use it; elements come as object and are cast to
        /// IHxAttribute.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMar" +
            "shalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        new System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// Item accepts any VARIANT key; which keys work is decided by the COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(70403)]
        IHxAttribute Item([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object index);
    }
    
    /// <summary>
    /// Holds a cancel status that both sides can read and write; Cancel is the only property in
    /// these declarations with a setter.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("31411225-A502-11D2-BBCA-00C04F8EC294")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IHxCancel
    {
        
        /// <summary>
        /// Cancel crosses COM as a 32-bit int holding an HxCancelStatus; C# enums are not
        /// range-checked, so a value other than 0 or 1 would still arrive and match neither named
        /// member.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(76032)]
        HxCancelStatus Cancel
        {
            // Each read is a COM call, so polling Cancel in a loop costs one round trip per read.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(76032)]
            get;
            // The In attribute marks the new value as input-only; for example, assigning
            // HxCancelStatus_Cancel sends 1 to the COM object.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [System.Runtime.InteropServices.DispIdAttribute(76032)]
            set;
        }
    }
    
    /// <summary>
    /// One opened collection: its URL, title, attribute names and filters, plus index merging and
    /// counting of topics that match a query. The attribute path starts here (AttributeNames, then
    /// IHxAttrName, then AttributeValues), and so does the filter list.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("314111A1-A502-11D2-BBCA-00C04F8EC294")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IHxCollection
    {
        /// <summary>
        /// GetProperty takes HxCollectionPropId, not HxQueryPropId, so the same numbers name
        /// different properties. Example: 2 here is HxCollectionProp_Title, while 2 in
        /// HxQueryPropId is HxQueryProp_Value. The result comes back as a boxed VARIANT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.InteropServices.DispIdAttribute(68352)]
        object GetProperty([System.Runtime.InteropServices.In()] HxCollectionPropId propid);
        
        /// <summary>
        /// SetProperty writes a collection-level property as a VARIANT; a failing HRESULT is thrown
        /// as COMException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(68353)]
        void SetProperty([System.Runtime.InteropServices.In()] HxCollectionPropId propid, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object @var);
        
        /// <summary>
        /// URL is read-only here and copied from a BSTR into a managed string.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(68354)]
        string URL
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.InteropServices.DispIdAttribute(68354)]
            get;
        }
        
        /// <summary>
        /// AttributeNames returns the IHxAttrNameList for this collection, the first step toward
        /// attribute values.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(68357)]
        IHxAttrNameList AttributeNames
        {
            // A null interface pointer comes back as null.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.InteropServices.DispIdAttribute(68357)]
            get;
        }
        
        /// <summary>
        /// Filters returns an IHxFilters list whose items are IHxRegFilter objects with Name and
        /// Query.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(68358)]
        IHxFilters Filters
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.InteropServices.DispIdAttribute(68358)]
            get;
        }
        
        /// <summary>
        /// Title is read-only here; HxCollectionProp_Title is another way to reach a title through
        /// GetProperty.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(68359)]
        string Title
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.InteropServices.DispIdAttribute(68359)]
            get;
        }
        
        /// <summary>
        /// MergeIndex takes and returns nothing; its work happens on the COM side, and a failing
        /// HRESULT, thrown as COMException, is the only sign that it failed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(68360)]
        void MergeIndex();
        
        /// <summary>
        /// GetFilterTopicCount passes bstrQuery as a BSTR and returns the count as an int; a null
        /// string is sent as a null BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(68361)]
        int GetFilterTopicCount([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrQuery);
    }
    
    /// <summary>
    /// This is a dual list of the filters defined for a collection. It extends IEnumerable so that
    /// foreach can be used over it.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("C1C733B7-F99C-4F2D-B9C1-4674E889D646")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IHxFilters : System.Collections.IEnumerable
    {
        
        /// <summary>
        /// Count of filters, fetched from COM on each read. This list declares no VARIANT-keyed
        /// Item, so finding a filter by name means walking it and comparing IHxRegFilter.Name.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(76288)]
        int Count
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(76288)]
            get;
        }
        
        /// <summary>
        /// ItemAt takes an int index, and range checking is left to the COM side.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(76289)]
        IHxRegFilter ItemAt([System.Runtime.InteropServices.In()] int index);
        
        /// <summary>
        /// This is the same enumerator wrapping as in the other list interfaces: DispId -4 and the
        /// exact CustomMarshalers assembly string must stay.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMar" +
            "shalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        new System.Collections.IEnumerator GetEnumerator();
    }
    
    /// <summary>
    /// This is a dual interface for one registered filter: its name and the query that defines it.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("4BC048E6-1CE5-449A-8040-B5C4CAA349AA")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IHxRegFilter
    {
        
        /// <summary>
        /// Name is read-only and copied from the returned BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(76544)]
        string Name
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.InteropServices.DispIdAttribute(76544)]
            get;
        }
        
        /// <summary>
        /// Query is returned as a BSTR copied into a managed string; it has no setter here.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(76545)]
        string Query
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.InteropServices.DispIdAttribute(76545)]
            get;
        }
    }
    
    /// <summary>
    /// This dual interface walks the help registry. It is the default interface of the creatable
    /// HxRegistryWalkerClass.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("F4B57B1D-0B02-4491-AAFE-834F758DD637")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IHxRegistryWalker
    {
        /// <summary>
        /// RegisteredNamespaceList is a method, not an indexed property. An empty bstrStart lists
        /// every registered namespace; the list is 1-based.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(76800)]
        IHxRegNamespaceList RegisteredNamespaceList([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrStart);
    }
    
    /// <summary>
    /// This is a dual interface for one registered help namespace (a collection).
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("49B8257A-C19F-4EF2-AD23-324866709516")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IHxRegNamespace
    {
        
        /// <summary>
        /// Name of the namespace, read-only, copied from a BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(77056)]
        string Name
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.InteropServices.DispIdAttribute(77056)]
            get;
        }
        
        /// <summary>
        /// Description is a separate read-only BSTR; null maps to null.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(77057)]
        string Description
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.InteropServices.DispIdAttribute(77057)]
            get;
        }
    }
    
    /// <summary>
    /// This is a dual list of registered namespaces. It extends IEnumerable so that foreach can be
    /// used over it.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("EABD9788-79E2-430E-8C07-4254E002EF8B")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IHxRegNamespaceList : System.Collections.IEnumerable
    {
        
        /// <summary>
        /// Count is fetched from COM on every read; take it once into a local before iterating with
        /// Item.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(77312)]
        int Count
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(77312)]
            get;
        }
        
        /// <summary>
        /// Item is 1-based: valid indexes run from 1 to Count.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        IHxRegNamespace Item([System.Runtime.InteropServices.In()] int index);
        
        /// <summary>
        /// This is the same enumerator wrapping as in the other list interfaces: DispId -4 and the
        /// exact CustomMarshalers assembly string must stay.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMar" +
            "shalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        new System.Collections.IEnumerator GetEnumerator();
    }
    
    /// <summary>
    /// This is a dual interface for one registered plug-in, which joins a child namespace into a
    /// parent one.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("931AE834-1E45-44DF-A336-B722842CDCFE")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IHxRegPlugIn
    {
        
        /// <summary>
        /// ParentNamespace is a plain string, not an IHxRegNamespace reference, so turning it into
        /// a namespace object takes a lookup by name.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(77568)]
        string ParentNamespace
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.InteropServices.DispIdAttribute(77568)]
            get;
        }
        
        /// <summary>
        /// ChildNamespace is likewise a plain string, read-only and copied from a BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(77569)]
        string ChildNamespace
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.InteropServices.DispIdAttribute(77569)]
            get;
        }
    }
    
    /// <summary>
    /// This is a dual interface for one title registered in a namespace.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("A6491CF3-73D0-484D-B2F6-A8B3682AE997")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IHxRegTitle
    {
        
        /// <summary>
        /// Name of the title, read-only, copied from a BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(77824)]
        string Name
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.InteropServices.DispIdAttribute(77824)]
            get;
        }
        
        /// <summary>
        /// Language is the title's locale id.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(77825)]
        int Language
        {
            // Language arrives as a plain 32-bit int; nothing in these declarations converts it.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(77825)]
            get;
        }
    }
    
    /// <summary>
    /// This is a dual interface for one help topic.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("6C16FCED-937C-4D08-84F2-124CA37CB9E7")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IHxTopic
    {
        
        /// <summary>
        /// Title of the topic, read-only, copied from a BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(78080)]
        string Title
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.InteropServices.DispIdAttribute(78080)]
            get;
        }
        
        /// <summary>
        /// URL of the topic, read-only, copied from a BSTR; null maps to null.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(78081)]
        string URL
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.InteropServices.DispIdAttribute(78081)]
            get;
        }
    }
    
    /// <summary>
    /// The status carried by IHxCancel.Cancel: the COM side keeps going while it reads Continue.
    /// </summary>
    public enum HxCancelStatus
    {
        /// <summary>
        /// The values are written out because they cross COM as ints; renumbering them would change
        /// what the COM side receives.
        /// </summary>
        HxCancelStatus_Continue = 0,
        /// <summary>
        /// Assigning this member to IHxCancel.Cancel sends 1.
        /// </summary>
        HxCancelStatus_Cancel = 1,
    }
    
    /// <summary>
    /// The property ids passed to IHxCollection.GetProperty and SetProperty.
    /// </summary>
    public enum HxCollectionPropId
    {
        /// <summary>
        /// Collection property ids are explicit because GetProperty and SetProperty pass them as
        /// ints; they must match the numbers the COM side expects.
        /// </summary>
        HxCollectionProp_NamespaceName = 0,
        /// <summary>
        /// Passing this id sends 1 to IHxCollection.GetProperty or SetProperty.
        /// </summary>
        HxCollectionProp_LangId = 1,
        /// <summary>
        /// This id is 2, the same number as HxQueryProp_Value, so the two enums must not be mixed.
        /// </summary>
        HxCollectionProp_Title = 2,
    }
    
    /// <summary>
    /// The property ids passed to GetProperty and SetProperty of IHxAttrName, IHxAttrValue and
    /// IHxAttribute.
    /// </summary>
    public enum HxQueryPropId
    {
        /// <summary>
        /// Query property ids are shared by IHxAttrName, IHxAttrValue and IHxAttribute, and each
        /// crosses COM as its int value.
        /// </summary>
        HxQueryProp_Name = 0,
        /// <summary>
        /// For example, GetProperty(HxQueryPropId.HxQueryProp_DisplayName) sends 1.
        /// </summary>
        HxQueryProp_DisplayName = 1,
        /// <summary>
        /// This id is 2 and selects the value on all three interfaces that take HxQueryPropId.
        /// </summary>
        HxQueryProp_Value = 2,
    }
    
    /// <summary>
    /// This is the coclass interface: it carries the IID of the default interface and names the
    /// creatable class through CoClassAttribute.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("F4B57B1D-0B02-4491-AAFE-834F758DD637")]
    [System.Runtime.InteropServices.CoClassAttribute(typeof(HxRegistryWalkerClass))]
    public interface HxRegistryWalker : IHxRegistryWalker
    {
    }
    
    /// <summary>
    /// This is the creatable COM class behind HxRegistryWalker. Its members are extern and bound by
    /// the runtime; where the class is not registered (or there is no COM, as on Mono on Linux),
    /// creating it throws.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("348CA359-835F-4E2E-9FD0-B9B566C36C94")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    public class HxRegistryWalkerClass : IHxRegistryWalker, HxRegistryWalker
    {
        // No constructor is declared: C# forbids one on a ComImport class, and the compiler emits
        // the parameterless, runtime-implemented constructor that creates the COM object.
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(76800)]
        public virtual extern IHxRegNamespaceList RegisteredNamespaceList([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrStart);
    }
}
