namespace ZenLightEditionFcsViewer.Interop{
    using System.Runtime.InteropServices;
    using System.Security;
    using System;
    
    /// <summary>Dispatch interface for AimFcsDisplayDiagram Class</summary>
    [ComImport()]
    [Guid("9CCB2EB2-2F41-46FA-B4E9-1ABF5163E7DF")]
    [TypeLibType(((short)(4160)))]
    [SuppressUnmanagedCodeSecurity()]
    public interface IAimFcsDisplayDiagram {
        
        /// <summary>Create</summary>
        [DispId(10)]
        void Create([In()] long ParentWindowHandle);
        
        /// <summary>GetWindowHandle</summary>
        [DispId(11)]
        long GetWindowHandle();
        
        /// <summary>Move</summary>
        [DispId(12)]
        void Move([In()] int Left, [In()] int Top, [In()] int Width, [In()] int Height);
        
        /// <summary>Show</summary>
        [DispId(13)]
        void Show([In()] bool Show);
        
        /// <summary>TextToClipboard</summary>
        [DispId(14)]
        void TextToClipboard();
        
        /// <summary>TextToFile</summary>
        [DispId(15)]
        void TextToFile();
        
        /// <summary>DrawToDevice</summary>
        [DispId(16)]
        void DrawToDevice([In()] long Destination, [In()] int Left, [In()] int Top, [In()] int Width, [In()] int Height, [In()] double TextFactor, [In()] double LineFactor, [In()] double MarkerTextFactor, [In()] bool Fill);
        
        // DispIds chosen here; the type library's values are not in this tree.
        /// <summary>BackgroundColor</summary>
        [DispId(17)]
        [ComAliasName("stdole.OLE_COLOR")]
        uint BackgroundColor { set; }
        
        /// <summary>ScaleAxisColor</summary>
        [DispId(18)]
        [ComAliasName("stdole.OLE_COLOR")]
        uint ScaleAxisColor { set; }
    }
    
    /// <summary>Dispatch interface for AimFcsDisplayFitDiagram Class</summary>
    [ComImport()]
    [Guid("78D25A6F-3833-4F55-9EBA-BDA95A8BBBA4")]
    [TypeLibType(((short)(4160)))]
    [SuppressUnmanagedCodeSecurity()]
    public interface IAimFcsDisplayFitDiagram : IAimFcsDisplayDiagram {
        
        /// <summary>Create</summary>
        [DispId(10)]
        void Create([In()] long ParentWindowHandle);
        
        /// <summary>GetWindowHandle</summary>
        [DispId(11)]
        long GetWindowHandle();
        
        /// <summary>Move</summary>
        [DispId(12)]
        void Move([In()] int Left, [In()] int Top, [In()] int Width, [In()] int Height);
        
        /// <summary>Show</summary>
        [DispId(13)]
        void Show([In()] bool Show);
        
        /// <summary>TextToClipboard</summary>
        [DispId(14)]
        void TextToClipboard();
        
        /// <summary>TextToFile</summary>
        [DispId(15)]
        void TextToFile();
        
        /// <summary>DrawToDevice</summary>
        [DispId(16)]
        void DrawToDevice([In()] long Destination, [In()] int Left, [In()] int Top, [In()] int Width, [In()] int Height, [In()] double TextFactor, [In()] double LineFactor, [In()] double MarkerTextFactor, [In()] bool Fill);
        
        // DispIds chosen here; the type library's values are not in this tree.
        /// <summary>BackgroundColor</summary>
        [DispId(17)]
        [ComAliasName("stdole.OLE_COLOR")]
        uint BackgroundColor { set; }
        
        /// <summary>ScaleAxisColor</summary>
        [DispId(18)]
        [ComAliasName("stdole.OLE_COLOR")]
        uint ScaleAxisColor { set; }
    }
    
    /// <summary>Dispatch interface for AimFcsDisplayFitParameters Class</summary>
    [ComImport()]
    [Guid("9A11EFAF-3196-4FFC-AE18-11683EE5E10A")]
    [TypeLibType(((short)(4160)))]
    [SuppressUnmanagedCodeSecurity()]
    public interface IAimFcsDisplayFitParameters {
        
        /// <summary>Create</summary>
        [DispId(10)]
        void Create([In()] long ParentWindowHandle);
        
        /// <summary>GetWindowHandle</summary>
        [DispId(11)]
        long GetWindowHandle();
        
        /// <summary>Move</summary>
        [DispId(12)]
        void Move([In()] int Left, [In()] int Top, [In()] int Width, [In()] int Height);
        
        /// <summary>Show</summary>
        [DispId(13)]
        void Show([In()] bool Show);
        
        /// <summary>GetModelListCount</summary>
        [DispId(15)]
        int GetModelListCount();
        
        /// <summary>GetModelListEntry</summary>
        [DispId(16)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetModelListEntry([In()] int lIndex);
        
        /// <summary>ExecuteFit</summary>
        [DispId(18)]
        void ExecuteFit();
        
        /// <summary>ExecuteFitAll</summary>
        [DispId(19)]
        void ExecuteFitAll();
        
        /// <summary>ExecuteUndo</summary>
        [DispId(20)]
        void ExecuteUndo();
        
        /// <summary>ExecuteRedo</summary>
        [DispId(21)]
        void ExecuteRedo();
        
        /// <summary>ExecuteWriteToMethod</summary>
        [DispId(22)]
        void ExecuteWriteToMethod();
        
        /// <summary>IsFitButtonEnabled</summary>
        [DispId(23)]
        void IsFitButtonEnabled(ref bool pbValue);
        
        /// <summary>IsFitAllButtonEnabled</summary>
        [DispId(24)]
        void IsFitAllButtonEnabled(ref bool pbValue);
        
        /// <summary>IsUndoButtonEnabled</summary>
        [DispId(25)]
        void IsUndoButtonEnabled(ref bool pbValue);
        
        /// <summary>IsRedoButtonEnabled</summary>
        [DispId(26)]
        void IsRedoButtonEnabled(ref bool pbValue);
        
        /// <summary>IsWriteToMethodButtonEnabled</summary>
        [DispId(27)]
        void IsWriteToMethodButtonEnabled(ref bool pbValue);
        
        // DispId chosen here; the type library's value is not in this tree.
        /// <summary>BackgroundColor</summary>
        [DispId(14)]
        [ComAliasName("stdole.OLE_COLOR")]
        uint BackgroundColor { set; }
    }
    
    /// <summary>Dispatch interface for AimFcsDisplayPhotonCountHistogram Class</summary>
    [ComImport()]
    [Guid("A14E06DA-8CB5-464E-9861-8E9ECC2CF476")]
    [TypeLibType(((short)(4160)))]
    [SuppressUnmanagedCodeSecurity()]
    public interface IAimFcsDisplayPhotonCountHistogram : IAimFcsDisplayDiagram {
        
        /// <summary>Create</summary>
        [DispId(10)]
        void Create([In()] long ParentWindowHandle);
        
        /// <summary>GetWindowHandle</summary>
        [DispId(11)]
        long GetWindowHandle();
        
        /// <summary>Move</summary>
        [DispId(12)]
        void Move([In()] int Left, [In()] int Top, [In()] int Width, [In()] int Height);
        
        /// <summary>Show</summary>
        [DispId(13)]
        void Show([In()] bool Show);
        
        /// <summary>TextToClipboard</summary>
        [DispId(14)]
        void TextToClipboard();
        
        /// <summary>TextToFile</summary>
        [DispId(15)]
        void TextToFile();
        
        /// <summary>DrawToDevice</summary>
        [DispId(16)]
        void DrawToDevice([In()] long Destination, [In()] int Left, [In()] int Top, [In()] int Width, [In()] int Height, [In()] double TextFactor, [In()] double LineFactor, [In()] double MarkerTextFactor, [In()] bool Fill);
        
        // DispIds chosen here; the type library's values are not in this tree.
        /// <summary>BackgroundColor</summary>
        [DispId(17)]
        [ComAliasName("stdole.OLE_COLOR")]
        uint BackgroundColor { set; }
        
        /// <summary>ScaleAxisColor</summary>
        [DispId(18)]
        [ComAliasName("stdole.OLE_COLOR")]
        uint ScaleAxisColor { set; }
    }
    
    /// <summary>Dispatch interface for AimFcsDisplayPinholeAdjustmentDialog Class</summary>
    [ComImport()]
    [Guid("778417EE-F33A-4124-87AE-043D59E08793")]
    [TypeLibType(((short)(4160)))]
    [SuppressUnmanagedCodeSecurity()]
    public interface IAimFcsDisplayPinholeAdjustmentDialog {
        
        /// <summary>PinholeAdjustment</summary>
        [DispId(10)]
        void PinholeAdjustment(
                    [In()] [MarshalAs(UnmanagedType.IUnknown)] object FcsController, 
                    [In()] long ParentWindowHandle, 
                    [In()] int Detector, 
                    [In()] enumAimFcsDisplayPinholeCoordinate Coordinate, 
                    [In()] bool FineAdjustment);
        
        /// <summary>SaveAdjustment</summary>
        [DispId(11)]
        void SaveAdjustment();
    }
    
    /// <summary>Dispatch interface for AimFcsDisplayPreview Class</summary>
    [ComImport()]
    [Guid("DAC99E86-C029-489E-BDB3-97A66779CB37")]
    [TypeLibType(((short)(4160)))]
    [SuppressUnmanagedCodeSecurity()]
    public interface IAimFcsDisplayPreview {
        
        /// <summary>Create</summary>
        [DispId(10)]
        void Create([In()] long ParentWindowHandle);
        
        /// <summary>GetWindowHandle</summary>
        [DispId(11)]
        long GetWindowHandle();
        
        /// <summary>Move</summary>
        [DispId(12)]
        void Move([In()] int Left, [In()] int Top, [In()] int Width, [In()] int Height);
        
        /// <summary>Show</summary>
        [DispId(13)]
        void Show([In()] bool Show);
        
        /// <summary>Print</summary>
        [DispId(14)]
        void Print();
        
        /// <summary>Setup</summary>
        [DispId(15)]
        void Setup();
        
        /// <summary>Landscape</summary>
        [DispId(16)]
        void Landscape();
        
        /// <summary>Portrait</summary>
        [DispId(17)]
        void Portrait();
        
        /// <summary>Compressed</summary>
        [DispId(18)]
        void Compressed();
        
        /// <summary>Standard</summary>
        [DispId(19)]
        void Standard();
        
        /// <summary>Full</summary>
        [DispId(20)]
        void Full();
        
        /// <summary>All</summary>
        [DispId(21)]
        void All();
        
        /// <summary>Selection</summary>
        [DispId(22)]
        void Selection();
        
        /// <summary>Current</summary>
        [DispId(23)]
        void Current();
        
        /// <summary>NumberPages</summary>
        [DispId(24)]
        void NumberPages(out int plPages);
        
        /// <summary>PrevPage</summary>
        [DispId(25)]
        void PrevPage();
        
        /// <summary>NextPage</summary>
        [DispId(26)]
        void NextPage();
        
        /// <summary>CurrentPage</summary>
        [DispId(27)]
        void CurrentPage(out int plValue);
    }
    
    /// <summary>Dispatch interface for AimFcsDisplayPulseDistanceHistogram Class</summary>
    [ComImport()]
    [Guid("3CF7B03A-83BE-4CCB-A0A7-AAF451E4CA62")]
    [TypeLibType(((short)(4160)))]
    [SuppressUnmanagedCodeSecurity()]
    public interface IAimFcsDisplayPulseDistanceHistogram : IAimFcsDisplayDiagram {
        
        /// <summary>Create</summary>
        [DispId(10)]
        void Create([In()] long ParentWindowHandle);
        
        /// <summary>GetWindowHandle</summary>
        [DispId(11)]
        long GetWindowHandle();
        
        /// <summary>Move</summary>
        [DispId(12)]
        void Move([In()] int Left, [In()] int Top, [In()] int Width, [In()] int Height);
        
        /// <summary>Show</summary>
        [DispId(13)]
        void Show([In()] bool Show);
        
        /// <summary>TextToClipboard</summary>
        [DispId(14)]
        void TextToClipboard();
        
        /// <summary>TextToFile</summary>
        [DispId(15)]
        void TextToFile();
        
        /// <summary>DrawToDevice</summary>
        [DispId(16)]
        void DrawToDevice([In()] long Destination, [In()] int Left, [In()] int Top, [In()] int Width, [In()] int Height, [In()] double TextFactor, [In()] double LineFactor, [In()] double MarkerTextFactor, [In()] bool Fill);
        
        // DispIds chosen here; the type library's values are not in this tree.
        /// <summary>BackgroundColor</summary>
        [DispId(17)]
        [ComAliasName("stdole.OLE_COLOR")]
        uint BackgroundColor { set; }
        
        /// <summary>ScaleAxisColor</summary>
        [DispId(18)]
        [ComAliasName("stdole.OLE_COLOR")]
        uint ScaleAxisColor { set; }
    }
    
    /// <summary>Dispatch interface for AimFcsDisplayReCorrelateDialog Class</summary>
    [ComImport()]
    [Guid("D77B1DB3-839F-4CB4-B257-DE267DF12FAD")]
    [TypeLibType(((short)(4160)))]
    [SuppressUnmanagedCodeSecurity()]
    public interface IAimFcsDisplayReCorrelateDialog {
        
        /// <summary>ReCorrelate</summary>
        [DispId(10)]
        void ReCorrelate([In()] long ParentWindowHandle, [In()] [MarshalAs(UnmanagedType.IUnknown)] object pDataSet);
    }
    
    /// <summary>Dispatch interface for AimFcsDisplayScanWindow Class</summary>
    [ComImport()]
    [Guid("7B5AD4E0-0693-436F-BF4B-DD6C7DD112F6")]
    [TypeLibType(((short)(4160)))]
    [SuppressUnmanagedCodeSecurity()]
    public interface IAimFcsDisplayScanWindow {
        
        /// <summary>Scan</summary>
        [DispId(10)]
        void Scan(
                    [In()] [MarshalAs(UnmanagedType.IUnknown)] object FcsController, 
                    [In()] long ParentWindowHandle, 
                    [In()] double StartX, 
                    [In()] double StartY, 
                    [In()] double StartZ, 
                    [In()] double EndX, 
                    [In()] double EndY, 
                    [In()] double EndZ, 
                    [In()] int PositionsX, 
                    [In()] int PositionsY, 
                    [In()] int PositionsZ);
    }
    
    /// <summary>Dispatch interface for AimFcsDisplayTable Class</summary>
    [ComImport()]
    [Guid("6D13B1AB-51C0-47A4-8485-5DD72C5092E1")]
    [TypeLibType(((short)(4160)))]
    [SuppressUnmanagedCodeSecurity()]
    public interface IAimFcsDisplayTable {
        
        /// <summary>Create</summary>
        [DispId(10)]
        void Create([In()] long ParentWindowHandle);
        
        /// <summary>GetWindowHandle</summary>
        [DispId(11)]
        long GetWindowHandle();
        
        /// <summary>Move</summary>
        [DispId(12)]
        void Move([In()] int Left, [In()] int Top, [In()] int Width, [In()] int Height);
        
        /// <summary>Show</summary>
        [DispId(13)]
        void Show([In()] bool Show);
        
        /// <summary>CopyToClipboard</summary>
        [DispId(14)]
        void CopyToClipboard();
        
        /// <summary>WriteToFile</summary>
        [DispId(15)]
        void WriteToFile();
        
        /// <summary>GetText</summary>
        [DispId(16)]
        void GetText([In()] enumAimFcsDisplayTableTextRows Rows, [MarshalAs(UnmanagedType.BStr)] out string Text);
        
        /// <summary>PropertiesDialog</summary>
        [DispId(17)]
        void PropertiesDialog();
        
        /// <summary>GetScrollbarProperties</summary>
        [DispId(23)]
        void GetScrollbarProperties([In()] enumAimFcsDisplayScrollBar ScrollBar, out int Minimum, out int lMaximum, out int PageSize, out int Position);
        
        /// <summary>SetScrollbarPosition</summary>
        [DispId(24)]
        void SetScrollbarPosition([In()] enumAimFcsDisplayScrollBar ScrollBar, [In()] int Position);
        
        // DispIds chosen here; the type library's values are not in this tree.
        /// <summary>BackgroundColor</summary>
        [DispId(18)]
        [ComAliasName("stdole.OLE_COLOR")]
        uint BackgroundColor { set; }
        
        /// <summary>TextColor</summary>
        [DispId(19)]
        [ComAliasName("stdole.OLE_COLOR")]
        uint TextColor { set; }
        
        /// <summary>ExternalScrollbarSize</summary>
        [DispId(20)]
        int ExternalScrollbarSize { set; }
        
        /// <summary>ExternalDisplayWidth</summary>
        [DispId(21)]
        int ExternalDisplayWidth { set; }
        
        /// <summary>ExternalDisplayHeight</summary>
        [DispId(22)]
        int ExternalDisplayHeight { set; }
    }
    
    /// <summary>Event interface ZenLightEditionFcsViewer.AimFcsDisplayFitParameters</summary>
    [ComImport()]
    [TypeLibType(((short)(4096)))]
    [SuppressUnmanagedCodeSecurity()]
    [Guid("3C38CBDA-F2CE-42A8-BE14-6768C90C3E20")]
    [InterfaceType(((short)(2)))]
    public interface _IAimFcsDisplayFitParametersEvents {
        
        /// <summary>FitStarted</summary>
        [DispId(1)]
        void FitStarted();
        
        /// <summary>WriteToMethod</summary>
        [DispId(2)]
        void WriteToMethod();
        
        /// <summary>ShowLimitsChanged</summary>
        [DispId(3)]
        void ShowLimitsChanged();
        
        /// <summary>ButtonStateChanged</summary>
        [DispId(4)]
        void ButtonStateChanged();
        
        /// <summary>ModelListChanged</summary>
        [DispId(5)]
        void ModelListChanged();
        
        /// <summary>SelectedModelChanged</summary>
        [DispId(6)]
        void SelectedModelChanged();
    }
    
    /// <summary>_IAimFcsDisplayFitParametersEvents_FitStartedEventHandler</summary>
    [ComVisible(false)]
    public delegate void _IAimFcsDisplayFitParametersEvents_FitStartedEventHandler();
    
    /// <summary>_IAimFcsDisplayFitParametersEvents_WriteToMethodEventHandler</summary>
    [ComVisible(false)]
    public delegate void _IAimFcsDisplayFitParametersEvents_WriteToMethodEventHandler();
    
    /// <summary>_IAimFcsDisplayFitParametersEvents_ShowLimitsChangedEventHandler</summary>
    [ComVisible(false)]
    public delegate void _IAimFcsDisplayFitParametersEvents_ShowLimitsChangedEventHandler();
    
    /// <summary>_IAimFcsDisplayFitParametersEvents_ButtonStateChangedEventHandler</summary>
    [ComVisible(false)]
    public delegate void _IAimFcsDisplayFitParametersEvents_ButtonStateChangedEventHandler();
    
    /// <summary>_IAimFcsDisplayFitParametersEvents_ModelListChangedEventHandler</summary>
    [ComVisible(false)]
    public delegate void _IAimFcsDisplayFitParametersEvents_ModelListChangedEventHandler();
    
    /// <summary>_IAimFcsDisplayFitParametersEvents_SelectedModelChangedEventHandler</summary>
    [ComVisible(false)]
    public delegate void _IAimFcsDisplayFitParametersEvents_SelectedModelChangedEventHandler();
    
    /// <summary>Event interface ZenLightEditionFcsViewer.AimFcsDisplayTable</summary>
    [ComImport()]
    [TypeLibType(((short)(4096)))]
    [SuppressUnmanagedCodeSecurity()]
    [Guid("DD7158EB-3521-4917-9EB6-22FB56D44BB6")]
    [InterfaceType(((short)(2)))]
    public interface _IAimFcsDisplayTableEvents {
        
        /// <summary>Changed</summary>
        [DispId(1)]
        void Changed();
    }
    
    /// <summary>_IAimFcsDisplayTableEvents_ChangedEventHandler</summary>
    [ComVisible(false)]
    public delegate void _IAimFcsDisplayTableEvents_ChangedEventHandler();
    
    /// <summary>Values</summary>
    public enum enumAimFcsDisplayPinholeCoordinate {
        
        /// <summary>Values</summary>
        eAimFcsDisplayPinholeCoordinateX = 0,
        
        /// <summary>Values</summary>
        eAimFcsDisplayPinholeCoordinateY = 1,
        
        /// <summary>Values</summary>
        eAimFcsDisplayPinholeCoordinateZ = 2,
    }
    
    /// <summary>Values</summary>
    public enum enumAimFcsDisplayScrollBar {
        
        /// <summary>Values</summary>
        enumAimFcsDisplayScrollBarHorizontal = 0,
        
        /// <summary>Values</summary>
        enumAimFcsDisplayScrollBarVertical = 1,
    }
    
    /// <summary>Values</summary>
    public enum enumAimFcsDisplayTableTextRows {
        
        /// <summary>Values</summary>
        eAimFcsDisplayTableTextRowsAll = 0,
        
        /// <summary>Values</summary>
        eAimFcsDisplayTableTextRowsCurrent = 1,
        
        /// <summary>Values</summary>
        eAimFcsDisplayTableTextRowsSelected = 2,
    }
}
