/*
 * Describes two COM dual interfaces to the .NET runtime so managed code can call methods on
 * document and sheet objects that live in an external COM server. No member here has a body: each
 * is marked for the runtime to implement, so a call is forwarded to the COM object, either through
 * its vtable or by the dispatch identifier on the member. Strings cross as BSTRs and object
 * results as IDispatch pointers or VARIANTs, and several results come back through out or ref
 * parameters the caller supplies. Casting a COM object reference to one of these interfaces
 * queries it for the GUID in the attributes, and the cast throws InvalidCastException if the
 * object does not support it.
 */
namespace SolidWorks.Interop.sldworks
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport with a Guid makes the runtime identify this interface by that GUID rather than by
    /// its name. InterfaceIsDual allows calls through vtable slots or through IDispatch.
    /// TypeIdentifier lets another declaration with the same GUID count as the same type. Vtable
    /// slots follow declaration order, so inserting, removing or reordering members changes which
    /// native method an early-bound call reaches.
    /// </summary>
    [ComImport, Guid("B90793FB-EF3D-4B80-A5C4-99959CDB6CEB"), InterfaceType(ComInterfaceType.InterfaceIsDual), TypeIdentifier]
    public interface IModelDoc2
    {
        /// <summary>
        /// InternalCall with MethodCodeType.Runtime tells the runtime to supply the body by
        /// forwarding the call to the COM object. Every member below is declared the same way and
        /// differs only in its signature and DispId, which is the identifier used when the call
        /// goes through IDispatch.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x10026)]
        void ActivateSelectedFeature();
        /// <summary>
        /// All three strings are marshalled as BSTRs and FieldType as a plain int. An error HRESULT
        /// from the server is thrown as a COMException, while a false result comes back as an
        /// ordinary return value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x101c3)]
        bool AddCustomInfo3([In, MarshalAs(UnmanagedType.BStr)] string Configuration, [In, MarshalAs(UnmanagedType.BStr)] string FieldName, [In] int FieldType, [In, MarshalAs(UnmanagedType.BStr)] string FieldValue);
        /// <summary>
        /// The result is an IDispatch pointer typed as object. Casting it to an interface queries
        /// the COM object, so a wrong guess throws rather than yielding null.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x102a0)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddDimension2([In] double X, [In] double Y, [In] double Z);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x10128)]
        bool ChangeSketchPlane();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1003f)]
        void ClearSelection();
        /// <summary>
        /// This is a separate member with its own DispId and slot, not an overload of
        /// ClearSelection at the COM level; the two are not interchangeable.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x102d7)]
        void ClearSelection2([In] bool All);
        /// <summary>
        /// Point1 and Point2 are out VARIANTs surfaced as object and are filled on return; the
        /// caller must unpack them, while the distance itself is the double result.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x102ef)]
        double ClosestDistance([In, MarshalAs(UnmanagedType.IDispatch)] object Object1, [In, MarshalAs(UnmanagedType.IDispatch)] object Object2, [MarshalAs(UnmanagedType.Struct)] out object Point1, [MarshalAs(UnmanagedType.Struct)] out object Point2);
        /// <summary>
        /// Direction is a short, so a non-constant int argument needs an explicit cast before the
        /// call compiles.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1020f)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object CreateArc2([In] double XC, [In] double YC, [In] double Zc, [In] double Xp1, [In] double Yp1, [In] double Zp1, [In] double Xp2, [In] double Yp2, [In] double Zp2, [In] short Direction);
        /// <summary>
        /// Unlike CreateArc2, this returns nothing, so there is no object to inspect after the
        /// call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1000f)]
        void CreateArcVB([In] double P1x, [In] double P1y, [In] double P1z, [In] double P2x, [In] double P2y, [In] double P2z, [In] double P3x, [In] double P3y, [In] double P3z, [In] short Dir);
        /// <summary>
        /// Only a success flag comes back here, whereas CreateCircle2 below returns an IDispatch
        /// object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1003a)]
        bool CreateCircle([In] double P1x, [In] double P1y, [In] double P1z, [In] double P2x, [In] double P2y, [In] double P2z);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1020b)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object CreateCircle2([In] double XC, [In] double YC, [In] double Zc, [In] double Xp, [In] double Yp, [In] double Zp);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1020d)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object CreateCircleByRadius2([In] double XC, [In] double YC, [In] double Zc, [In] double Radius);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1000d)]
        void CreateCenterLineVB([In] double X1, [In] double Y1, [In] double Z1, [In] double X2, [In] double Y2, [In] double Z2);
        /// <summary>
        /// PatternNum is a 32-bit int and DeleteInstances a single BSTR; every argument is passed
        /// by value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x101f6)]
        bool CreateCircularSketchStepAndRepeat([In] double ArcRadius, [In] double ArcAngle, [In] int PatternNum, [In] double PatternSpacing, [In] bool PatternRotate, [In, MarshalAs(UnmanagedType.BStr)] string DeleteInstances);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x10204)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object CreateLine2([In] double P1x, [In] double P1y, [In] double P1z, [In] double P2x, [In] double P2y, [In] double P2z);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x102b8)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object CreatePlaneAtOffset3([In] double Val, [In] bool FlipDir, [In] bool AutoSize);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x10096)]
        void EditDelete();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x10248)]
        bool EditDimensionProperties([In] int TolType, [In] double TolMax, [In] double TolMin, [In, MarshalAs(UnmanagedType.BStr)] string TolMaxFit, [In, MarshalAs(UnmanagedType.BStr)] string TolMinFit, [In] bool UseDocPrec, [In] int Precision, [In] int ArrowsIn, [In] bool UseDocArrows, [In] int Arrow1, [In] int Arrow2);
        /// <summary>
        /// The first eleven parameters match EditDimensionProperties in type and order, and six
        /// more follow, seventeen in all. Arguments are positional over COM, so swapping two values
        /// of the same type still compiles but sends each to the other's slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1029b)]
        bool EditDimensionProperties2([In] int TolType, [In] double TolMax, [In] double TolMin, [In, MarshalAs(UnmanagedType.BStr)] string TolMaxFit, [In, MarshalAs(UnmanagedType.BStr)] string TolMinFit, [In] bool UseDocPrec, [In] int Precision, [In] int ArrowsIn, [In] bool UseDocArrows, [In] int Arrow1, [In] int Arrow2, [In, MarshalAs(UnmanagedType.BStr)] string PrefixText, [In, MarshalAs(UnmanagedType.BStr)] string SuffixText, [In] bool ShowValue, [In, MarshalAs(UnmanagedType.BStr)] string CalloutText1, [In, MarshalAs(UnmanagedType.BStr)] string CalloutText2, [In] bool CenterText);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x102b2)]
        bool EditRebuild3();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x10071)]
        void EditSketch();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x101df)]
        bool EditSuppress();
        /// <summary>
        /// Num is a plain int; the IDispatch result must be cast before use.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x101d6)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object FeatureByPositionReverse([In] int Num);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x10109)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object FirstFeature();
        /// <summary>
        /// UnmanagedType.Struct on an object return means a VARIANT. Whatever it carries is boxed
        /// into object, and a SAFEARRAY inside it arrives as a managed array that the caller must
        /// cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x101b4)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetConfigurationNames();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x101c1)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetNext();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1025a)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetUserPreferenceTextFormat([In] int UserPreferenceValue);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1026c)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object InsertGtol();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x10125)]
        void InsertCurveFileBegin();
        /// <summary>
        /// There are ten by-value arguments: four bools, one int, then five doubles. With no return
        /// value, a failure can surface only as a COM exception raised from an error HRESULT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x100d5)]
        void InsertHelix([In] bool Reversed, [In] bool Clockwised, [In] bool Tapered, [In] bool Outward, [In] int Helixdef, [In] double Height, [In] double Pitch, [In] double Revolution, [In] double TaperAngle, [In] double Startangle);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x102c6)]
        bool InsertAxis2([In] bool AutoSize);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x10173)]
        void InsertHatchedFace();
        /// <summary>
        /// InsertCurveFilePoint and InsertCurveFileEnd report a bool, while InsertCurveFileBegin
        /// above returns nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x10126)]
        bool InsertCurveFilePoint([In] double X, [In] double Y, [In] double Z);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x10127)]
        bool InsertCurveFileEnd();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1025f)]
        bool InsertObjectFromFile([In, MarshalAs(UnmanagedType.BStr)] string FilePath, [In] bool CreateLink, [In] double Xx, [In] double Yy, [In] double Zz);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x10276)]
        void InsertSketch2([In] bool UpdateEditRebuild);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x10131)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetActiveConfiguration();
        /// <summary>
        /// This member is marshalled as UnmanagedType.Interface and typed as EquationMgr, unlike
        /// the IDispatch members, so the caller gets a typed reference without a cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x102ee)]
        [return: MarshalAs(UnmanagedType.Interface)]
        EquationMgr GetEquationMgr();
        /// <summary>
        /// The typed Sketch result comes back through the same Interface marshalling as
        /// GetEquationMgr.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x10207)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Sketch IGetActiveSketch2();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x10209)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetLayerManager();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x10133)]
        bool GetUserPreferenceToggle([In] int UserPreferenceToggle);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x101d5)]
        int GetFeatureCount();
        /// <summary>
        /// The BSTR result becomes a managed string; GetTitle below works the same way.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x10048)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPathName();
        /// <summary>
        /// On a reference typed as IModelDoc2, this member hides System.Object.GetType and returns
        /// an int. To get the CLR Type, cast the reference to object first.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x10049)]
        int GetType();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x10047)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetTitle();
        /// <summary>
        /// StringIn crosses as a BSTR, and the result is an IDispatch object the caller casts.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x100ab)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object Parameter([In, MarshalAs(UnmanagedType.BStr)] string StringIn);
        /// <summary>
        /// Errors and Warnings are [In, Out] ref ints, so the caller must pass initialised
        /// variables. The values they hold after the call are the ones the COM side wrote back, and
        /// they should be read together with the bool result.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x102f8)]
        bool SaveAs4([In, MarshalAs(UnmanagedType.BStr)] string Name, [In] int Version, [In] int Options, [In, Out] ref int Errors, [In, Out] ref int Warnings);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x10053)]
        void SetPickMode();
        /// <summary>
        /// RgbColor is a single int, followed by six doubles, two bools and a BSTR, all positional.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x10116)]
        bool SelectedFeatureProperties([In] int RgbColor, [In] double Ambient, [In] double Diffuse, [In] double Specular, [In] double Shininess, [In] double Transparency, [In] double Emission, [In] bool UsePartProps, [In] bool Suppressed, [In, MarshalAs(UnmanagedType.BStr)] string FeatureName);
        /// <summary>
        /// VName is a BSTR and ViewId an int; both are sent in a single call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1013c)]
        void ShowNamedView2([In, MarshalAs(UnmanagedType.BStr)] string VName, [In] int ViewId);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x10224)]
        bool ShowConfiguration2([In, MarshalAs(UnmanagedType.BStr)] string ConfigurationName);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x10028)]
        void SketchAddConstraints([In, MarshalAs(UnmanagedType.BStr)] string IdStr);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1008a)]
        void SketchMirror();
        /// <summary>
        /// MorePts is an int passed ahead of the three coordinates, and no result is returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x10032)]
        void SketchSpline([In] int MorePts, [In] double X, [In] double Y, [In] double Z);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1008b)]
        void Save();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1021a)]
        bool SetTitle2([In, MarshalAs(UnmanagedType.BStr)] string NewTitle);
        /// <summary>
        /// This takes the same kind of int key as GetUserPreferenceToggle above, plus the bool to
        /// store, and reports success as a bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x10134)]
        bool SetUserPreferenceToggle([In] int UserPreferenceValue, [In] bool OnFlag);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x10061)]
        void ViewZoomin();
        /// <summary>
        /// The six doubles are read as two X, Y, Z triples in the order shown.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x10146)]
        void ViewZoomTo2([In] double X1, [In] double Y1, [In] double Z1, [In] double X2, [In] double Y2, [In] double Z2);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x10217)]
        void ViewZoomtofit2();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x10051)]
        void WindowRedraw();

        /// <summary>
        /// Get and set share one DispId and both marshal the value as an IDispatch pointer, so any
        /// assigned object must support IDispatch.
        /// </summary>
        [DispId(0x10001)]
        object SelectionManager { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x10001)] [return: MarshalAs(UnmanagedType.IDispatch)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x10001)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
        /// <summary>
        /// C# exposes this as an indexer, doc[configuration, fieldName], while COM and other .NET
        /// languages see a property named CustomInfo2. Its getter and setter share one DispId and
        /// are told apart by the IDispatch property-get or property-put call.
        /// </summary>
        [IndexerName("CustomInfo2"), DispId(0x101c4)]
        string this[[In, MarshalAs(UnmanagedType.BStr)] string Configuration, [In, MarshalAs(UnmanagedType.BStr)] string FieldName] { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x101c4)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x101c4)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// This property is read-only because only a getter is declared, and it returns a typed
        /// interface reference; the three properties below have the same form.
        /// </summary>
        [DispId(0x10300)]
        FeatureManager FeatureManager { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x10300)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x10302)]
        ModelDocExtension Extension { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x10302)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x10303)]
        ConfigurationManager ConfigurationManager { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x10303)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x10304)]
        SketchManager SketchManager { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x10304)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }

    /// <summary>
    /// ISheet is a separate COM interface with its own GUID. A reference obtained as IModelDoc2 can
    /// be cast to it only if the underlying object also supports this interface.
    /// </summary>
    [ComImport, Guid("83A33D80-27C5-11CE-BFD4-00400513BB57"), InterfaceType(ComInterfaceType.InterfaceIsDual), TypeIdentifier]
    public interface ISheet
    {
        /// <summary>
        /// Width and Height are [In, Out] ref doubles: the caller passes initialised variables and
        /// reads the values written back after the call, alongside the int result.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1f)]
        int GetSize([In, Out] ref double Width, [In, Out] ref double Height);
    }
}
