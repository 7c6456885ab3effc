/*
 * Wraps a native image view, identified by the handle hview, as a Windows Forms control. The
 * constructor creates the view on the control's own window, and almost every later member passes
 * hview to a static TImageEnViewContainer function. Properties are thin get/set pairs over those
 * calls, so the state lives on the native side and not in C# fields. For that reason the
 * constructor must create the view before any property is touched. Native notifications come back
 * through delegates built once in the constructor; each public event keeps its handlers in
 * eventTable and attaches the matching native callback only while at least one handler is
 * subscribed. Dispose destroys the native view, and handle recreation moves it onto the new
 * window.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace RenviTra.IEvolution
{
	/// <summary>
	/// Several base Control members are overridden or hidden with new. This hides some from the
	/// designer grid, pins RightToLeft, and routes the mouse, click and focus members through the
	/// native view instead of the base control.
	/// </summary>
	public class IEViewer: Control
	{

		/// <summary>
		/// Native view handle; 0 means no view exists, both before the constructor's create call
		/// and after CleanUp. The view functions below take it as their first argument. It is
		/// internal, so other code in the same assembly can reach it.
		/// </summary>
		internal UInt64 hview;

		#region . FIELDS .

    /// <summary>
    /// Delegates handed to the native side. Each is built once in the constructor and kept in a
    /// field, so every attach passes the same instance and it stays referenced for as long as the
    /// control does.
    /// </summary>
    TImageEnViewContainer.OnProgressCallBack onProgressCallBack;
    /// <summary>
    /// onMouseDownCallBack, onMouseUpCallBack, onMouseClickCallBack and onMouseDoubleClickCallBack
    /// share the OnMouseCallBack delegate type. They are still separate instances bound to
    /// different private handlers, so each event can be attached or detached on its own.
    /// </summary>
    TImageEnViewContainer.OnMouseCallBack onMouseDownCallBack;
    TImageEnViewContainer.OnMouseCallBack onMouseUpCallBack;
    TImageEnViewContainer.OnClickCallBack onClickCallBack;
    TImageEnViewContainer.OnMouseCallBack onMouseClickCallBack;
    TImageEnViewContainer.OnMouseCallBack onMouseDoubleClickCallBack;
    TImageEnViewContainer.OnDblClickCallBack onDblClickCallBack;
    TImageEnViewContainer.OnDragLenEndCallBack onDragLenEndCallBack;
    TImageEnViewContainer.OnNewObjectCallBack onNewObjectCallBack;
    TImageEnViewContainer.OnObjectDblClickCallBack onObjectDblClickCallBack;
    TImageEnViewContainer.OnObjectOverCallBack onObjectOverCallBack;
    TImageEnViewContainer.OnSelectObjectCallBack onSelectObjectCallBack;
    TImageEnViewContainer.OnViewChangeCallBack onViewChangeCallBack;
    TImageEnViewContainer.OnUserSelectObjectCallBack onUserSelectObjectCallBack;
    TImageEnViewContainer.OnUserDeSelectObjectCallBack onUserDeSelectObjectCallBack;
    TImageEnViewContainer.OnDShowNewFrameCallBack onDShowNewFrameCallBack;
    TImageEnViewContainer.OnDShowEventCallBack onDShowEventCallBack;
    TImageEnViewContainer.OnLayerNotifyCallBack onLayerNotifyCallBack;
    TImageEnViewContainer.OnDrawLayerCallBack onDrawLayerCallBack;
    TImageEnViewContainer.OnFinishWorkCallBack onFinishWorkCallBack;
    TImageEnViewContainer.OnSelectionChangingCallBack onSelectionChangingCallBack;
    TImageEnViewContainer.OnSelectionChangedCallBack onSelectionChangedCallBack;
    TImageEnViewContainer.OnUserInteractionCallBack onUserInteractionCallBack;
    TImageEnViewContainer.OnImageChangeCallBack onImageChangeCallBack;
    TImageEnViewContainer.OnLayerSelectionChangeCallBack onLayerSelectionChangeCallBack;

    /// <summary>
    /// These three wrappers over the view are created once in the constructor and returned as the
    /// same instances every time. LayerOptions, MouseInteract, SelectionOptions and RulerParams are
    /// different: they build a new wrapper on each read.
    /// </summary>
    private IEImage image;
    private IEDirectShow directShow;
    /// <summary>
    /// Unlike the image and DirectShow wrappers, this one is built from a separate handle that the
    /// native side returns for hview, not from hview itself.
    /// </summary>
    private CropToolInteraction cropToolInteraction;

		#endregion

		#region . PROPERTIES .

		/// <summary>
		/// The four overrides below replace only the getter; C# keeps the inherited base setter, so
		/// behavior is unchanged. Their only effect is that Browsable(false) hides them from the
		/// designer property grid.
		/// </summary>
		[Browsable(false)]
		public override Image BackgroundImage
		{
			get { return base.BackgroundImage; }
		}

		[Browsable(false)]
		public override string Text
		{
			get { return base.Text; }
		}

		[Browsable(false)]
		public override Font Font
		{
			get { return base.Font; }
		}

		[Browsable(false)]
		public override Color ForeColor
		{
			get { return base.ForeColor; }
		}

		/// <summary>
		/// RightToLeft stays visible in the designer, but assignments through this property cannot
		/// change it.
		/// </summary>
		public override RightToLeft RightToLeft
		{
			get { return base.RightToLeft; }
			set
			{
				// The assigned value is discarded and No is written instead, so the control always
				// stays left-to-right. The constructor also assigns RightToLeft once through this
				// setter.
				base.RightToLeft = RightToLeft.No;
			}
		}

		#endregion

		#region . EVENTS .

		/// <summary>
		/// NOT USED!  Use the MouseDown property which provides extra input information.
		/// </summary>
		[Browsable(false)]
		new public event EventHandler MouseEnter
		{
			// With empty accessors, a handler subscribed through this name is dropped at once and
			// never invoked. Because the event is declared with new, this hides the base Control
			// event only for callers holding an IEViewer reference.
			add { }
			remove { }
		}

		/// <summary>
		/// NOT USED!  Use the MouseDown property which provides extra input information.
		/// </summary>
		[Browsable(false)]
		new public event EventHandler MouseHover
		{
			// Same empty add/remove pattern as MouseEnter: subscribing here has no effect.
			add { }
			remove { }
		}

		/// <summary>
		/// NOT USED!  Use the MouseDown property which provides extra input information.
		/// </summary>
		[Browsable(false)]
		new public event EventHandler MouseLeave
		{
			// Same empty add/remove pattern as MouseEnter: subscribing here has no effect.
			add { }
			remove { }
		}

		/// <summary>
		/// NOT USED!  Use the MouseDown property which provides extra input information.
		/// </summary>
		[Browsable(false)]
		new public event EventHandler Enter
		{
			// Same empty add/remove pattern: the handler is not stored, so it never runs.
			add { }
			remove { }
		}

		/// <summary>
		/// NOT USED!  Use the MouseDown property which provides extra input information.
		/// </summary>
		[Browsable(false)]
		new public event EventHandler Leave
		{
			// Same empty add/remove pattern: the handler is not stored, so it never runs.
			add { }
			remove { }
		}

		#endregion

    /// <summary>
    /// Maps each event name to its combined multicast delegate. A Hashtable returns null for an
    /// absent key and accepts null values, so adding the first handler combines it with null, and
    /// removing the last one stores null back. Keys are plain strings: DblClick and DoubleClick
    /// both use "DblClick" and therefore share one entry.
    /// </summary>
    private System.Collections.Hashtable eventTable = new System.Collections.Hashtable();

    public IEViewer()
    {
      // Compares the number the native library reports with the constant this wrapper expects. On
      // a mismatch it only shows a message box naming both numbers; construction goes on and the
      // view is still created.
      if (TImageEnViewContainer.IEGetVNumber() != 10050)
        MessageBox.Show("iecore.dll (" + TImageEnViewContainer.IEGetVNumber().ToString() + ") and IEvolution2.dll (" + 10050.ToString() + ") versions mismatch!");

      // Starting from 0 means CleanUp will skip destruction if the create call below throws.
      hview = 0;

      // Reading Handle forces the window handle to exist, so the native view always gets a real
      // parent window here. Every later line of the constructor depends on hview being set by this
      // call.
      hview = TImageEnViewContainer.TImageEnViewContainerCreate(this.Handle);

      // UInt64 is a value type, so each wrapper receives a copy of the handle as it is now. They
      // must be built after the create call, or they would hold 0.
      image = new IEImage(hview);
      directShow = new IEDirectShow(hview);
      // The crop tool wrapper gets its own handle, which the native side derives from the view
      // that was just created.
      cropToolInteraction = new CropToolInteraction(TIECropToolInteraction.TImageEnViewGetCropToolInteraction(hview));

      // Each delegate binds one private On...Function method. None is attached to the native view
      // yet; that happens only when the matching public event gets its first handler.
      onProgressCallBack = new TImageEnViewContainer.OnProgressCallBack(OnProgressFunction);
      onMouseDownCallBack = new TImageEnViewContainer.OnMouseCallBack(OnMouseDownFunction);
      onMouseUpCallBack = new TImageEnViewContainer.OnMouseCallBack(OnMouseUpFunction);
      onClickCallBack = new TImageEnViewContainer.OnClickCallBack(OnClickFunction);
      onMouseClickCallBack = new TImageEnViewContainer.OnMouseCallBack(OnMouseClickFunction);
      onMouseDoubleClickCallBack = new TImageEnViewContainer.OnMouseCallBack(OnMouseDoubleClickFunction);
      onDblClickCallBack = new TImageEnViewContainer.OnDblClickCallBack(OnDblClickFunction);
      onDragLenEndCallBack = new TImageEnViewContainer.OnDragLenEndCallBack(OnDragLenEndFunction);
      onNewObjectCallBack = new TImageEnViewContainer.OnNewObjectCallBack(OnNewObjectFunction);
      onObjectDblClickCallBack = new TImageEnViewContainer.OnObjectDblClickCallBack(OnObjectDblClickFunction);
      onObjectOverCallBack = new TImageEnViewContainer.OnObjectOverCallBack(OnObjectOverFunction);
      onSelectObjectCallBack = new TImageEnViewContainer.OnSelectObjectCallBack(OnSelectObjectFunction);
      onViewChangeCallBack = new TImageEnViewContainer.OnViewChangeCallBack(OnViewChangeFunction);
      onUserSelectObjectCallBack = new TImageEnViewContainer.OnUserSelectObjectCallBack(OnUserSelectObjectFunction);
      onUserDeSelectObjectCallBack = new TImageEnViewContainer.OnUserDeSelectObjectCallBack(OnUserDeSelectObjectFunction);
      onDShowNewFrameCallBack = new TImageEnViewContainer.OnDShowNewFrameCallBack(OnDShowNewFrameFunction);
      onDShowEventCallBack = new TImageEnViewContainer.OnDShowEventCallBack(OnDShowEventFunction);
      onLayerNotifyCallBack = new TImageEnViewContainer.OnLayerNotifyCallBack(OnLayerNotifyFunction);
      onDrawLayerCallBack = new TImageEnViewContainer.OnDrawLayerCallBack(OnDrawLayerFunction);
      onFinishWorkCallBack = new TImageEnViewContainer.OnFinishWorkCallBack(OnFinishWorkFunction);
      onSelectionChangingCallBack = new TImageEnViewContainer.OnSelectionChangingCallBack(OnSelectionChangingFunction);
      onSelectionChangedCallBack = new TImageEnViewContainer.OnSelectionChangedCallBack(OnSelectionChangedFunction);
      onUserInteractionCallBack = new TImageEnViewContainer.OnUserInteractionCallBack(OnUserInteractionFunction);
      onImageChangeCallBack = new TImageEnViewContainer.OnImageChangeCallBack(OnImageChangeFunction);
      onLayerSelectionChangeCallBack = new TImageEnViewContainer.OnLayerSelectionChangeCallBack(OnLayerSelectionChangeFunction);

      // These defaults go through the property setters, which call into the native view, so they
      // must come after creation. Center, EnableAlphaChannel, ZoomFilter, ScrollBars and
      // EnableSelectRectangle receive the values their DefaultValue attributes declare, so the
      // designer does not serialize them while unchanged. AutoCursors has no such attribute.
      Center = true;
      EnableAlphaChannel = true;
      ZoomFilter = IEResampleFilter.None;
      ScrollBars = IEScrollBars.Both;
      EnableSelectRectangle = true;
      AutoCursors = true;

      // AllPaintingInWmPaint with UserPaint makes the control do all its painting during WM_PAINT
      // and skip the separate background erase. Selectable lets the control receive focus.
      SetStyle(ControlStyles.AllPaintingInWmPaint, true);
      SetStyle(ControlStyles.Selectable, true);
      SetStyle(ControlStyles.UserPaint, true);
      // Goes through the override above, which writes No whatever value is passed.
      RightToLeft = RightToLeft.No;
    }

    //cleanup and release memory
    private void CleanUp()
    {
      // Destroys the native view at most once: hview is zeroed afterwards, so a second call does
      // nothing. After this, every property that passes hview passes 0.
      if (hview != 0)
      {
        TImageEnViewContainer.TImageEnViewContainerDestroy(hview);
        hview = 0;
      }
    }

    protected override void Dispose(bool disposing)
    {
      // Base disposal runs first. The native view is destroyed only on the explicit Dispose path;
      // when disposing is false, nothing native is released here.
      base.Dispose(disposing);
      if (disposing)
      {
        CleanUp();
      }
    }

    /// <summary>
		/// called when new handle is created
		/// when the handle is recreated the inner view is attached to the new handle
		/// </summary>
		protected override void CreateHandle()
		{
			// The base method creates the new window first, so this.Handle below already refers to
			// the new window when the view is re-parented.
			base.CreateHandle();
			// During the constructor's first Handle read, RecreatingHandle is false and hview is
			// still 0, so nothing happens. On later recreations the existing native view is moved
			// onto the new window instead of a second view being created.
			if (RecreatingHandle && hview != 0)
			{
        TImageEnViewContainer.TImageEnViewResetParent(hview, this.Handle);
			}
		}

    /// <summary>
    /// Returns the wrapper built in the constructor, the same instance for the control's lifetime.
    /// </summary>
    [Browsable(false)]
    public IEImage Image
    {
      get { return image; }
    }

    public IEDirectShow DirectShow
    {
      get { return directShow; }
    }

		/// <summary>
		/// handles window resize of the IEViewer control
		/// making tight border with the inner ImageEn control
		/// </summary>
		/// <param name="e"></param>
		protected override void OnResize(EventArgs e)
		{
			// The base handler runs first so Resize subscribers see the new size before the native
			// view is moved.
			base.OnResize(e);
			// The native view is placed at 0,0 and given the control's full Size, not ClientSize,
			// so it covers the whole control. Example: resizing the control to 640x480 sets the
			// native bounds to 0,0,640,480.
			TImageEnViewContainer.TImageEnViewSetBounds(hview, 0, 0, this.Size.Width, this.Size.Height);
		}

		#region Content Display Properties

		/// <summary>
		/// Gets or sets a value indicating whether the content appears centered
		/// when at normal zoom.
		/// </summary>
		[Browsable(true)]
		[Category("Display")]
		[Description("If True center the image")]
		[DefaultValue(true)]
		public bool Center
		{
      // Both accessors go straight to the native view; nothing is cached in C#, so reading right
      // after writing returns whatever the native side kept.
      get { return TImageEnViewContainer.TImageEnViewGetCenter(hview); }
      set { TImageEnViewContainer.TImageEnViewSetCenter(hview, value); }
		}

		/// <summary>
		/// Gets or sets the background color of the control.
		/// </summary>
		public override Color BackColor
		{
			get
			{
				// The getter reads only the base control and never asks the native view.
				return base.BackColor; 
			}
			set
			{
				// Stored in the base first so the getter reports the new color; then the same
				// color, converted to IERGB, goes to the native background.
				base.BackColor = value;
				TImageEnViewContainer.TImageEnViewSetBackground(hview, new IERGB(value));
			}
		}

    [Browsable(true)]
    [Category("Display")]
    [Description("If True IEViewer shows the image using alpha channel")]
    [DefaultValue(true)]
    public bool EnableAlphaChannel
    {
      // Plain pass-through to the native flag; the constructor sets it true to match its
      // DefaultValue.
      get { return TImageEnViewContainer.TImageEnViewGetEnableAlphaChannel(hview); }
      set { TImageEnViewContainer.TImageEnViewSetEnableAlphaChannel(hview, value); }
    }


		/// <summary>
		/// Gets or sets a value indicating whether to display the selected region
		/// in the content.
		/// </summary>
		[Browsable(true)]
		[Category("Selection")]
		[Description("Show/hide selection.")]
		[DefaultValue(true)]
		[RefreshProperties(RefreshProperties.All)]
    public bool SelectionVisible
    {
      // The public name differs from the native one: SelectionVisible maps to the native
      // VisibleSelection getter and setter.
      get { return TImageEnViewContainer.TImageEnViewGetVisibleSelection(hview); }
      set { TImageEnViewContainer.TImageEnViewSetVisibleSelection(hview, value); }
    }

		[Browsable(false)]
		public int ViewX
    {
			// ViewX and ViewY are read and written one axis at a time, each with its own native
			// call; SetViewXYSmooth sets both in one call.
			get { return TImageEnViewContainer.TImageEnViewGetViewX(hview); }
			set { TImageEnViewContainer.TImageEnViewSetViewX(hview, value); }
		}

		[Browsable(false)]
		public int ViewY
    {
      get { return TImageEnViewContainer.TImageEnViewGetViewY(hview); }
      set { TImageEnViewContainer.TImageEnViewSetViewY(hview, value); }
    }

    /// <summary>
    /// ZoomFilter specifies the filter to apply in zoom-in (Zoom property) operations
    /// </summary>
    [Description("ZoomFilter specifies the filter to apply in zoom-in (Zoom property) operations")]
    [DefaultValue(IEResampleFilter.None)]
    [Category("Display")]
    [Browsable(true)]
    public IEResampleFilter ZoomFilter
    {
      // Stored natively as an int. Casting back does not check the range, so a native number
      // outside IEResampleFilter becomes an unnamed enum value rather than an error.
      get { return (IEResampleFilter)TImageEnViewContainer.TImageEnViewGetZoomFilter(hview); }
      set { TImageEnViewContainer.TImageEnViewSetZoomFilter(hview, (int)value); }
    }

    [Browsable(false)]
    public bool DelayZoomFilter
    {
      // Plain native flag, hidden from the designer; it is separate from ZoomFilter, which it does
      // not change.
      get { return TImageEnViewContainer.TImageEnViewGetDelayZoomFilter(hview); }
      set { TImageEnViewContainer.TImageEnViewSetDelayZoomFilter(hview, value); }
    }

    [Browsable(true)]
    [Category("Display")]
    [Description("If AutoFit is True and the image is updated (Update method) the Fit is called.")]
    [DefaultValue(false)]
    public bool AutoFit
    {
      // Native flag only; this wrapper itself never calls Fit when it is set.
      get { return TImageEnViewContainer.TImageEnViewGetAutoFit(hview); }
      set { TImageEnViewContainer.TImageEnViewSetAutoFit(hview, value); }
    }

    [Browsable(true)]
    [Category("Display")]
    [Description("Specifies the background style. The background is the component region around the image.")]
    [DefaultValue(BackgroundStyleType.Solid)]
    public BackgroundStyleType BackgroundStyle
    {
      // The int round-trips through BackgroundStyleType, whose members carry explicit numbers.
      // Example: Chessboard is sent as 7 and a native 7 reads back as Chessboard.
      get { return (BackgroundStyleType)TImageEnViewContainer.TImageEnViewGetBackgroundStyle(hview); }
      set { TImageEnViewContainer.TImageEnViewSetBackgroundStyle(hview, (int)value); }
    }

    [Browsable(true)]
    [Category("Display")]
    [Description("Specifies the border style")]
    [DefaultValue(IEBorderStyle.Ctl3D)]
    public IEBorderStyle BorderStyle
    {
      // Same int round-trip as BackgroundStyle, through IEBorderStyle.
      get { return (IEBorderStyle)TImageEnViewContainer.TImageEnViewGetBorderStyle(hview); }
      set { TImageEnViewContainer.TImageEnViewSetBorderStyle(hview, (int)value); }
    }

    [Browsable(false)]
    public bool DisplayGrid
    {
      // Boolean grid flag; DisplayGridKind below addresses grid display through a separate native
      // function.
      get { return TImageEnViewContainer.TImageEnViewGetDisplayGrid(hview); }
      set { TImageEnViewContainer.TImageEnViewSetDisplayGrid(hview, value); }
    }

    [Browsable(false)]
    public bool ForceALTkey
    {
      // Plain pass-through of the native flag; hidden from the designer.
      get { return TImageEnViewContainer.TImageEnViewGetForceALTkey(hview); }
      set { TImageEnViewContainer.TImageEnViewSetForceALTkey(hview, value); }
    }

    [Browsable(false)]
    public bool DelayDisplaySelection
    {
      // Plain pass-through of the native flag; hidden from the designer.
      get { return TImageEnViewContainer.TImageEnViewGetDelayDisplaySelection(hview); }
      set { TImageEnViewContainer.TImageEnViewSetDelayDisplaySelection(hview, value); }
    }

		#endregion

		#region Scroll Properties

		/// <summary>
		/// Gets or sets a value indicating whether scroll bars are displayed
		/// when content is clipped.
		/// </summary>
		[Browsable(true)]
		[Category("Display")]
		[Description("Specifies whether the component includes horizontal and vertical scroll bars")]
		[DefaultValue(IEScrollBars.Both)]
		public IEScrollBars ScrollBars
		{
			// Same int cast pattern; the constructor sets Both to match the DefaultValue.
			get { return (IEScrollBars)TImageEnViewContainer.TImageEnViewGetScrollBars(hview); }
			set { TImageEnViewContainer.TImageEnViewSetScrollBars(hview, (int)value); }
		}

    /// <summary>
    /// When True the scroll bars specified in ScrollBars are always visible.
    /// </summary>
    [Browsable(true)]
    [Category("Display")]
    [Description("When this property is True the scroll bars specified in ScrollBars property will be always visible, even if this is not necessary.")]
    [DefaultValue(false)]
    public bool ScrollBarsAlwaysVisible
    {
      get { return TImageEnViewContainer.TImageEnViewGetScrollBarsAlwaysVisible(hview); }
      // Native flag only; it does not itself change the ScrollBars value.
      set { TImageEnViewContainer.TImageEnViewSetScrollBarsAlwaysVisible(hview, value); }
    }

		#endregion

		#region . IVIEW INTERFACE IMPLEMENTATION .

		#region Mouse Pointer

		#region Input Interactions

		/// <summary>
		/// When True allow user to zoom the image using the mouse
		/// </summary>
		[Browsable(true)]
		[Category("Mouse Interactions")]
		[Description("Left click zoom-in the image, otherwise right click zoom-out")]
		[DefaultValue(false)]
		[RefreshProperties(RefreshProperties.All)]
		public bool EnableZoomOnClick
    {
			// One native function serves all the mouse-action flags. Its second argument false
			// reads whether the given action is on, and true writes the last argument; the getter
			// passes false there only as a filler. Each property below addresses its own
			// TImageEnMouseAction member.
			get { return TImageEnViewContainer.TImageEnViewMouseInteract(hview, false, TImageEnViewContainer.TImageEnMouseAction.iemaZoom, false); }
			set { TImageEnViewContainer.TImageEnViewMouseInteract(hview, true, TImageEnViewContainer.TImageEnMouseAction.iemaZoom, value); }
		}

		/// <summary>
		/// When True allow user to zoom selecting a portion of the image
		/// </summary>
		[Browsable(true)]
		[Category("Mouse Interactions")]
		[Description("User can select an area, which will be zoomed-in. Click and move mouse to zoom the rectangle")]
		[DefaultValue(false)]
		[RefreshProperties(RefreshProperties.All)]
		public bool EnableZoomOnSelect
    {
      get { return TImageEnViewContainer.TImageEnViewMouseInteract(hview, false, TImageEnViewContainer.TImageEnMouseAction.iemaZoomSel, false); }
      // Same read/write pattern, for iemaZoomSel.
      set { TImageEnViewContainer.TImageEnViewMouseInteract(hview, true, TImageEnViewContainer.TImageEnMouseAction.iemaZoomSel, value); }
		}

		/// <summary>
		/// When True allow user to scroll image using the mouse
		/// </summary>
		[Browsable(true)]
		[Category("Mouse Interactions")]
		[Description("User can navigate the image with a left click and mouse movement")]
		[DefaultValue(false)]
		[RefreshProperties(RefreshProperties.All)]
		public bool EnableHandScroll
    {
      get { return TImageEnViewContainer.TImageEnViewMouseInteract(hview, false, TImageEnViewContainer.TImageEnMouseAction.iemaHand, false); }
      // Same read/write pattern, for iemaHand.
      set { TImageEnViewContainer.TImageEnViewMouseInteract(hview, true, TImageEnViewContainer.TImageEnMouseAction.iemaHand, value); }
		}

		/// <summary>
		/// When True allow user select a rectangular region of the image
		/// </summary>
		[Browsable(true)]
		[Category("Mouse Interactions")]
		[Description("User can select a rectangular area. Click and move mouse to select the rectangle. SHIFT key allows to select multiple regions. Pressing ALT the selection maintains aspect ratio")]
		[DefaultValue(true)]
		[RefreshProperties(RefreshProperties.All)]
		public bool EnableSelectRectangle
    {
      // Same pattern, for iemaSelectRect; this is the one mouse action the constructor turns on.
      get { return TImageEnViewContainer.TImageEnViewMouseInteract(hview, false, TImageEnViewContainer.TImageEnMouseAction.iemaSelectRect, false); }
      set { TImageEnViewContainer.TImageEnViewMouseInteract(hview, true, TImageEnViewContainer.TImageEnMouseAction.iemaSelectRect, value); }
		}

		/// <summary>
		/// When True allow user select a polygonal (irregular) region of the image
		/// </summary>
		[Browsable(true)]
		[Category("Mouse Interactions")]
		[Description("User can select a polygonal area. Press and release left mouse button for each vertex of polygon, otherwise press left button and move mouse to specify continuos irregular lines. SHIFT key allows to select multiple regions")]
		[DefaultValue(false)]
		[RefreshProperties(RefreshProperties.All)]
		public bool EnableSelectPolygon
    {
      // Same read/write pattern, for iemaSelectPolygon.
      get { return TImageEnViewContainer.TImageEnViewMouseInteract(hview, false, TImageEnViewContainer.TImageEnMouseAction.iemaSelectPolygon, false); }
      set { TImageEnViewContainer.TImageEnViewMouseInteract(hview, true, TImageEnViewContainer.TImageEnMouseAction.iemaSelectPolygon, value); }
		}

		/// <summary>
		/// When True allow user select an elliptical region of the image
		/// </summary>
		[Browsable(true)]
		[Category("Mouse Interactions")]
		[Description("User can select a circular (ellipse) area. Press left button and move mouse (press ALT to select a circle). SHIFT key allows to select multiple regions")]
		[DefaultValue(false)]
		[RefreshProperties(RefreshProperties.All)]
		public bool EnableSelectEllipse
    {
      // Same read/write pattern, for iemaSelectEllipse.
      get { return TImageEnViewContainer.TImageEnViewMouseInteract(hview, false, TImageEnViewContainer.TImageEnMouseAction.iemaSelectEllipse, false); }
      set { TImageEnViewContainer.TImageEnViewMouseInteract(hview, true, TImageEnViewContainer.TImageEnMouseAction.iemaSelectEllipse, value); }
		}

		/// <summary>
		/// When True allow user to select a magic wand region from the bitmap
		/// </summary>
		[Browsable(true)]
		[Category("Mouse Interactions")]
		[Description("User can select an irregular region with similar colors. Press and release left button over a point. SHIFT key allows to select multiple regions")]
		[DefaultValue(false)]
		[RefreshProperties(RefreshProperties.All)]
		public bool EnableSelectMagicWand
    {
      // Same read/write pattern, for iemaSelectMagicWand.
      get { return TImageEnViewContainer.TImageEnViewMouseInteract(hview, false, TImageEnViewContainer.TImageEnMouseAction.iemaSelectMagicWand, false); }
      set { TImageEnViewContainer.TImageEnViewMouseInteract(hview, true, TImageEnViewContainer.TImageEnMouseAction.iemaSelectMagicWand, value); }
		}

		/// <summary>
		/// When True allow user select a polygonal (irregular) region of the image
		/// </summary>
		[Browsable(true)]
		[Category("Mouse Interactions")]
		[Description("User can select a polygonal area. Press left button and move mouse to specify continuos irregular region")]
		[DefaultValue(false)]
    [RefreshProperties(RefreshProperties.All)]
    public bool EnableSelectLasso
    {
      // Same read/write pattern, for iemaSelectLasso.
      get { return TImageEnViewContainer.TImageEnViewMouseInteract(hview, false, TImageEnViewContainer.TImageEnMouseAction.iemaSelectLasso, false); }
      set { TImageEnViewContainer.TImageEnViewMouseInteract(hview, true, TImageEnViewContainer.TImageEnMouseAction.iemaSelectLasso, value); }
		}

		/// <summary>
		/// Enabled layers moving
		/// </summary>
		[Browsable(true)]
		[Category("Mouse Interactions")]
		[Description("User can move layers")]
		[DefaultValue(false)]
		[RefreshProperties(RefreshProperties.All)]
		public bool EnableMoveLayers
    {
      // Layer interactions go through a separate native function and the TImageEnMouseLayers set,
      // with the same read/write argument order: the flag first, then the member, then the value
      // written.
      get { return TImageEnViewContainer.TImageEnViewMouseInteractLayers(hview, false, TImageEnViewContainer.TImageEnMouseLayers.iemlMove, false); }
      set { TImageEnViewContainer.TImageEnViewMouseInteractLayers(hview, true, TImageEnViewContainer.TImageEnMouseLayers.iemlMove, value); }
		}

		/// <summary>
		/// Enabled layers resizing
		/// </summary>
		[Browsable(true)]
		[Category("Mouse Interactions")]
		[Description("User can resize layers using grips")]
		[DefaultValue(false)]
    [RefreshProperties(RefreshProperties.All)]
    public bool EnableResizeLayers
    {
      // Same layer read/write pattern, for iemlResize.
      get { return TImageEnViewContainer.TImageEnViewMouseInteractLayers(hview, false, TImageEnViewContainer.TImageEnMouseLayers.iemlResize, false); }
      set { TImageEnViewContainer.TImageEnViewMouseInteractLayers(hview, true, TImageEnViewContainer.TImageEnMouseLayers.iemlResize, value); }
		}

		/// <summary>
		/// Enabled layers rotation
		/// </summary>
		[Browsable(true)]
		[Category("Mouse Interactions")]
		[Description("User can rotate layers using grips.")]
		[DefaultValue(false)]
		[RefreshProperties(RefreshProperties.All)]
		public bool EnableRotateLayers
    {
      // Same layer read/write pattern, for iemlRotate.
      get { return TImageEnViewContainer.TImageEnViewMouseInteractLayers(hview, false, TImageEnViewContainer.TImageEnMouseLayers.iemlRotate, false); }
      set { TImageEnViewContainer.TImageEnViewMouseInteractLayers(hview, true, TImageEnViewContainer.TImageEnMouseLayers.iemlRotate, value); }
		}

		/// <summary>
		/// When True allow user to scroll image just moving the mouse
		/// </summary>
		[Browsable(true)]
		[Category("Mouse Interactions")]
		[Description("User can smooth scroll (pan) image just moving mouse pointer.")]
		[DefaultValue(false)]
		[RefreshProperties(RefreshProperties.All)]
		public bool EnableMovingScroll
    {
      // Back on the mouse-action function, for iemaMoving.
      get { return TImageEnViewContainer.TImageEnViewMouseInteract(hview, false, TImageEnViewContainer.TImageEnMouseAction.iemaMoving, false); }
      set { TImageEnViewContainer.TImageEnViewMouseInteract(hview, true, TImageEnViewContainer.TImageEnMouseAction.iemaMoving, value); }
		}

		#endregion

		#region Zoom Properties

		/// <summary>
		/// Gets or sets the horizontal and vertical zoom factor.
		/// </summary>
		[Browsable(false)]
    public double Zoom
    {
			// The last argument picks which zoom is read or written: 0 here, 1 for ZoomX and 2 for
			// ZoomY. The value is a double passed through unchanged.
			get { return TImageEnViewContainer.TImageEnViewGetZoom(hview, 0); }
			set { TImageEnViewContainer.TImageEnViewSetZoom(hview, value, 0); }
    }

    [Browsable(false)]
    public double ZoomX
    {
      // Selector 1 on the shared zoom getter and setter.
      get { return TImageEnViewContainer.TImageEnViewGetZoom(hview, 1); }
      set { TImageEnViewContainer.TImageEnViewSetZoom(hview, value, 1); }
    }

    [Browsable(false)]
    public double ZoomY
    {
      // Selector 2 on the shared zoom getter and setter.
      get { return TImageEnViewContainer.TImageEnViewGetZoom(hview, 2); }
      set { TImageEnViewContainer.TImageEnViewSetZoom(hview, value, 2); }
		}

    /// <summary>
    /// Zooms the view to the current selection, keeping the aspect ratio.
    /// </summary>
    public void ZoomSelection()
    {
      // The parameterless overload always passes true, so it behaves like ZoomSelection(true).
      TImageEnViewContainer.TImageEnViewZoomSelection(hview, true);
    }

    /// <summary>
    /// Zooms the view to the current selection.
    /// </summary>
    public void ZoomSelection(bool aspectRatio)
    {
      TImageEnViewContainer.TImageEnViewZoomSelection(hview, aspectRatio);
    }

    public void ZoomAt(int x, int y, double zoomValue)
    {
      // The overload without center passes true, the same as calling ZoomAt(x, y, zoomValue,
      // true).
      TImageEnViewContainer.TImageEnViewZoomAt(hview, x, y, zoomValue, true);
    }

    public void ZoomAt(int x, int y, double zoomValue, bool center)
    {
      // x, y, the zoom value and center all go through unchanged; no coordinate conversion happens
      // here.
      TImageEnViewContainer.TImageEnViewZoomAt(hview, x, y, zoomValue, center);
    }

		#endregion

		#region Transition

		/// <summary>
		/// Members take implicit values from 0 in declaration order, and RunTransition sends that
		/// number to the native side. Inserting or reordering members would therefore shift every
		/// later value. None is 0, CrossDissolve 1 and FadeOut 2.
		/// </summary>
		public enum Transition
		{
			None,
			CrossDissolve,
			FadeOut,
			FadeIn,
			FadeOutIn,
			LeftRight1,
			LeftRight2,
			RightLeft1,
			RightLeft2,
			UpDown1,
			UpDown2,
			DownUp1,
			DownUp2,
			FromUpLeft,
			FromUpRight,
			FromBottomLeft,
			FromBottomRight,
			MoveLeftRight1,
			MoveLeftRight2,
			MoveRightLeft1,
			MoveRightLeft2,
			MoveUpDown1,
			MoveUpDown2,
			MoveDownUp1,
			MoveDownUp2,
			RandomPoints,
			RandomBoxes,
			Center1,
			Center2,
			CenterZoom1,
			CenterZoom2,
			ExpandFromLeft,                       // Motion Wipe
			ExpandFromRight,                      // Motion Wipe
			ExpandFromTop,                        // Motion Wipe
			ExpandFromBottom,                     // Motion Wipe
			ExpandFromTopLeft,                    // Motion Wipe
			ExpandFromTopRight,                   // Motion Wipe
			ExpandFromBottomLeft,                 // Motion Wipe
			ExpandFromBottomRight,                // Motion Wipe
			ExpandInFromLeft,                     // Motion Wipe
			ExpandInFromRight,                    // Motion Wipe
			ExpandInFromTop,                      // Motion Wipe
			ExpandInFromBottom,                   // Motion Wipe
			ExpandInToVerticalCenter,             // Motion Wipe
			ExpandInToHorizon,                    // Motion Wipe
			ExpandInFromSides,                    // Motion Wipe
			ExpandInFromTopAndBottom,             // Motion Wipe
			ExpandOutFromHorizon,                 // Motion Wipe
			ExpandOutFromVerticalCenter,          // Motion Wipe
			WipeFromTopLeft,                      // Motion Wipe
			WipeFromTopRight,                     // Motion Wipe
			WipeFromBottomLeft,                   // Motion Wipe
			WipeFromBottomRight,                  // Motion Wipe
			WipeInFromTopAndBottom,               // Motion Wipe
			WipeFromHorizon,                      // Motion Wipe
			WipeInFromSides,                      // Motion Wipe
			WipeOutFromVerticalCenter,            // Motion Wipe
			BuildUpFromLeft,                      // Motion Wipe
			BuildUpFromRight,                     // Motion Wipe
			BuildUpFromTop,                       // Motion Wipe
			BuildUpFromBottom,                    // Motion Wipe
			UnrollFromLeft,                       // Motion Wipe
			UnrollFromRight,                      // Motion Wipe
			UnrollFromTop,                        // Motion Wipe
			UnrollFromBottom,                     // Motion Wipe
			SlideInFromLeft,                      // Motion Wipe
			SlideInFromRight,                     // Motion Wipe
			SlideInFromTop,                       // Motion Wipe
			SlideInFromBottom,                    // Motion Wipe
			ShrinkToTopLeft,                      // Motion Wipe
			ShrinkToTopRight,                     // Motion Wipe
			ShrinkToBottomLeft,                   // Motion Wipe
			ShrinkToBottomRight,                  // Motion Wipe
			ShrinkToCenter,                       // Motion Wipe
			QuartersWipeInToCenter,               // Motion Wipe
			QuartersExpandToCenter,               // Motion Wipe
			QuartersSlideInToCenter,              // Motion Wipe
			CurvedWipeFromLeft,                   // Motion Wipe
			CurvedWipeFromRight,                  // Motion Wipe
			CurvedWipeFromTop,                    // Motion Wipe
			CurvedWipeFromBottom,                 // Motion Wipe
			CurvedWipeFromTopLeft,                // Motion Wipe
			CurvedWipeFromTopRight,               // Motion Wipe
			CurvedWipeFromBottomLeft,             // Motion Wipe
			CurvedWipeFromBottomRight,            // Motion Wipe
			BarsInFromLeft,                       // Motion Wipe
			BarsInFromRight,                      // Motion Wipe
			BarsFromTop,                          // Motion Wipe
			BarsFromBottom,                       // Motion Wipe
			BarsLeftThenRight,                    // Motion Wipe
			BarsRightThenLeft,                    // Motion Wipe
			BarsTopThenBottom,                    // Motion Wipe
			BarsBottomThenTop,                    // Motion Wipe
			BarsFromBothSides,                    // Motion Wipe
			BarsFromTopAndBottom,                 // Motion Wipe
			ShreddedFromLeft,                     // Motion Wipe
			ShreddedFromRight,                    // Motion Wipe
			ShreddedFromTop,                      // Motion Wipe
			ShreddedFromBottom,                   // Motion Wipe
			ShreddedFromTopAndLeft,               // Motion Wipe
			ShreddedFromTopAndRight,              // Motion Wipe
			ShreddedFromBottomAndLeft,            // Motion Wipe
			ShreddedFromBottomAndRight,           // Motion Wipe
			ShreddedFromHorizonAndLeft,           // Motion Wipe
			ShreddedFromHorizonAndRight,          // Motion Wipe
			ShreddedFromTopAndVerticalCenter,     // Motion Wipe
			ShreddedFromBottomAndVerticalCenter,  // Motion Wipe
			ShreddedFromCenter,                   // Motion Wipe
			ShreddedToCenter,                     // Motion Wipe
			ShreddedInToHorizon,                  // Motion Wipe
			ShreddedInToVerticalCenter,           // Motion Wipe
			ShreddedOutFromHorizon,               // Motion Wipe
			ShreddedOutFromVerticalCenter,        // Motion Wipe
			ExpandingRectangles,                  // Motion Wipe
			ExpandingTriangles,                   // Motion Wipe
			ExpandingCircles,                     // Motion Wipe
			ExpandingDiamonds,                    // Motion Wipe
			CircularWipeFromCenter,               // Motion Wipe
			CircularWipeToCenter,                 // Motion Wipe
			CrisscrossWipeFromTopLeft,            // Motion Wipe
			CrisscrossWipeFromTopRight,           // Motion Wipe
			CrisscrossWipeFromBottomLeft,         // Motion Wipe
			CrisscrossWipeFromBottomRight,        // Motion Wipe
			CrisscrossWipeBounceFromTopLeft,      // Motion Wipe
			CrisscrossWipeBounceFromTopRight,     // Motion Wipe
			CrisscrossWipeBounceFromBottomLeft,   // Motion Wipe
			CrisscrossWipeBounceFromBottomRight,  // Motion Wipe
			CrisscrossWipeFromLeftRightAndTop,    // Motion Wipe
			CrisscrossWipeFromLeftRightAndBottom, // Motion Wipe
			CrisscrossWipeFromLeftTopAndBottom,   // Motion Wipe
			CrisscrossWipeFromTopLeftRightAndBottom, // Motion Wipe
			CrisscrossWipeFromRightTopAndBottom,  // Motion Wipe
			CrisscrossWipeFromBottomLeftTopRight, // Motion Wipe
			WipeDiagonalFromTopLeft,              // Motion Wipe
			WipeDiagonalFromTopRight,             // Motion Wipe
			WipeDiagonalFromBottomLeft,           // Motion Wipe
			WipeDiagonalFromBottomRight,          // Motion Wipe
			DiagonalSweepClockwise,               // Motion Wipe
			DiagonalSweepCounterClockwise,        // Motion Wipe
			SweepClockwise,                       // Motion Wipe
			SweepCounterClockwise,                // Motion Wipe
			StarburstClockwiseFromCenter,         // Motion Wipe
			StarburstCounterClockwiseFromCenter,  // Motion Wipe
			RotationalRectangle,                  // Motion Wipe
			RotationalRectangleCounterClockwise,  // Motion Wipe
			RotationalStar,                       // Motion Wipe
			RotationalStarCounterClockwise,       // Motion Wipe
			SpeckledWipeFromLeft,                 // Motion Wipe
			SpeckledWipeFromRight,                // Motion Wipe
			SpeckledWipeFromTop,                  // Motion Wipe
			SpeckledWipeFromBottom,               // Motion Wipe
			PushLeftAndSlideOut,                  // Motion Wipe
			PushRightAndSlideOut,                 // Motion Wipe
			PushUpAndSlideOut,                    // Motion Wipe
			PushDownAndSlideOut,                  // Motion Wipe
			PushAndSqueezeLeft,                   // Motion Wipe
			PushAndSqueezeRight,                  // Motion Wipe
			PushAndSqueezeUp,                     // Motion Wipe
			PushAndSqueezeDown,                   // Motion Wipe
			HorizontalBlinds,                     // Motion Wipe
			VerticalBlinds,                       // Motion Wipe
			UnevenBlindsFromLeft,                 // Motion Wipe
			UnevenBlindsFromRight,                // Motion Wipe
			UnevenBlindsFromTop,                  // Motion Wipe
			UnevenBlindsFromBottom,               // Motion Wipe
			RectanglesFromTheLeft,                // Motion Wipe
			RectanglesFromTheRight,               // Motion Wipe
			RectanglesFromTheTop,                 // Motion Wipe
			RectanglesFromTheBottom,              // Motion Wipe
			SpirallingRectangleClockwise,         // Motion Wipe
			SpirallingRectangleCounterClockwise,  // Motion Wipe
			ArrowWipeFromLeft,                    // Motion Wipe
			ArrowWipeFromRight,                   // Motion Wipe
			ArrowWipeFromTop,                     // Motion Wipe
			ArrowWipeFromBottom,                  // Motion Wipe
			HorizontalBowTieWipe,                 // Motion Wipe
			VerticalBowTieWipe,                   // Motion Wipe
			DiagonalCrossFromCenter,              // Motion Wipe
			DiagonalCrossToCenter,                // Motion Wipe
			ZigzagWipeFromHorizon,                // Motion Wipe
			ZigzagWipeFromVerticalCenter,         // Motion Wipe
			DiamondWipeFromCenter,                // Motion Wipe
			DiamondWipeToCenter,                  // Motion Wipe
			DiagonalBoxWipe,                      // Motion Wipe
			TriangularWipe,                       // Motion Wipe
			RandomBigBoxes,                       // Motion Wipe
			PageFlip,                             // 3lab Wipe
			PageFlip2,                            // 3lab Wipe
			ReversePageFlip,                      // 3lab Wipe
			ReversePageFlip2,                     // 3lab Wipe
			ZigzagWipeToHorizon,                  // 3lab Wipe
			ZigzagWipeToVerticalCenter,           // 3lab Wipe
			RandomHearts,                         // 3lab Wipe
			RandomStar5s,                         // 3lab Wipe
			RandomStar6s,                         // 3lab Wipe
			RandomExplosions,                     // 3lab Wipe
			ExpandingHearts,                      // 3lab Wipe
			ExpandingStar5,                       // 3lab Wipe
			ExpandingStar6,                       // 3lab Wipe
			ExpandingExplosions,                  // 3lab Wipe
			ExpandingLightningBolts,              // 3lab Wipe
			HeartWipeOut,                         // 3lab Wipe
			HeartWipeIn,                          // 3lab Wipe
			Star5WipeOut,                         // 3lab Wipe
			Star5WipeIn,                          // 3lab Wipe
			Star6WipeOut,                         // 3lab Wipe
			Star6WipeIn,                          // 3lab Wipe
			ExplosionWipeOut,                     // 3lab Wipe
			ExplosionWipeIn,                      // 3lab Wipe
			CrossWipeOut,                         // 3lab Wipe
			CrossWipeIn,                          // 3lab Wipe
			HeartWipeInAndOut,                    // 3lab Wipe
			Star5WipeInAndOut,                    // 3lab Wipe
			Star6WipeInAndOut,                    // 3lab Wipe
			ExplosionWipeInAndOut,                // 3lab Wipe
			CubeRotateFromLeft,                   // 3lab Wipe
			CubeRotateFromRight,                  // 3lab Wipe
			CubeRotateFromTop,                    // 3lab Wipe
			CubeRotateFromBottom,                 // 3lab Wipe
			SoftWipeFromLeft,                     // 3lab Wipe
			SoftWipeFromRight,                    // 3lab Wipe
			SoftWipeFromTop,                      // 3lab Wipe
			SoftWipeFromBottom,                   // 3lab Wipe
			AngledTwistIn,                        // 3lab Wipe
			AngledTwistOut,                       // 3lab Wipe
			MultipleAngledTwistIn,                // 3lab Wipe
			MultipleAngledTwistOut,               // 3lab Wipe
			RandomPuzzlePieces,                   // 3lab Wipe
			PacmanFromLeft,                       // 3lab Wipe
			PacmanFromRight,                      // 3lab Wipe
			Pacman3Row,                           // 3lab Wipe
			Pacman4Row,                           // 3lab Wipe
			Pacman2SimRow,                        // 3lab Wipe
			Pacman4SimRow,                        // 3lab Wipe
			Pacman6SimRow,                        // 3lab Wipe
			FullSweepClockwise,                   // 3lab Wipe
			ExpandingSweepClockwise,              // 3lab Wipe
			CubeRotateFromLeft2,                  // 3lab Wipe
			CubeRotateFromRight2,                 // 3lab Wipe
			CubeRotateFromTop2,                   // 3lab Wipe
			CubeRotateFromBottom2,                // 3lab Wipe
			RandomBoxesWithWord,                  // 3lab Wipe
			RandomWord,                           // 3lab Wipe
			ExpandingWord,                        // 3lab Wipe
			WordWipeOut,                          // 3lab Wipe
			WordWipeIn,                           // 3lab Wipe
			WordWipeInAndOut,                     // 3lab Wipe
			WordHalfSweep,                        // 3lab Wipe
			WordFullSweep,                        // 3lab Wipe
			WordFullExpandingSweep,               // 3lab Wipe
			PanZoom
		}

		/// <summary>
		/// Prepares the target area for a transition
		/// </summary>
		public void PrepareTransition()
		{
      // Takes nothing but the view handle; it acts on the view's state at the moment of the call.
      TImageEnViewContainer.TImageEnViewPrepareTransition(hview);
		}

		/// <summary>
		/// Runs a transition effect.
		/// </summary>
		public void RunTransition(Transition transition, int duration)
		{
      // The enum is sent as its ordinal, e.g. FadeOut becomes 2. The duration passes through
      // unchanged, and no check is made that the two values fit together.
      TImageEnViewContainer.TImageEnViewRunTransition(hview, (int)transition, duration);
		}

    #endregion

		#endregion

    /// <summary>
    /// Explicit numbers keep the values sent to the native side fixed even if members are reordered
    /// here. The set runs 0 to 14 without gaps.
    /// </summary>
    public enum BackgroundStyleType
    {
      Solid = 0,
      Horizontal = 1,
      Vertical = 2,
      FDiagonal = 3,
      BDiagonal = 4,
      Cross = 5,
      DiagCross = 6,
      Chessboard = 7,
      Diagonals = 8,
      /// <summary>
      /// Cropped if the image is smaller than the control
      /// </summary>
      Cropped = 9,
      CropShadow = 10,
      /// <summary>
      /// Set GradientColor1 and GradientColor2
      /// </summary>
      Gradient = 11,
      SoftShadow = 12,
      /// <summary>
      /// Default corners and border shadow, or specify your aspect with GradientColor1 and GradientColor2
      /// </summary>
      PhotoLike = 13,
      BlurredImage = 14
    };

		/// <summary>
		/// Fit the image to viewable area. If image is small it will stretches up.
		/// </summary>
    public void Fit(bool stretchSmall = true)
    {
      // stretchSmall defaults to true and is passed as is, so Fit() and Fit(true) are the same
      // call.
      TImageEnViewContainer.TImageEnViewFit(hview, stretchSmall);
		}

		#region Update

		/// <summary>
		/// Sets the whole image as needing repaint, then repaints the control.
		/// When AutoFit property is set also fit the image to viewable area.
		/// </summary>
		public void UpdateImage()
    {
      // Native update of the view; whether AutoFit applies is decided on the native side, not in
      // this wrapper.
      TImageEnViewContainer.TImageEnViewUpdate(hview);
		}

    /// <summary>
    /// Repaints the specified rectangle.
    /// </summary>
    public void UpdateRectangle(Rectangle rectangle)
    {
      // The Rectangle struct goes through unchanged; no conversion between client and bitmap
      // coordinates happens here.
      TImageEnViewContainer.TImageEnViewUpdateRect(hview, rectangle);
    }

    public void LockPaint()
    {
      // Paint locking is split into two native calls; this wrapper keeps no lock count of its own.
      TImageEnViewContainer.TImageEnViewLockPaint(hview);
    }

    public int UnLockPaint()
    {
      // The int from the native unlock call is returned as is.
      return TImageEnViewContainer.TImageEnViewUnLockPaint(hview);
    }

		#endregion

    #region Coordinates

    public int XClientToBitmap(int x)
    {
      // Each axis converts separately. The ClientToBitmap pair calls the native Scr2Bmp functions
      // and the BitmapToClient pair calls Bmp2Scr, so each pair converts in opposite directions
      // along one axis. Pass x to the X methods and y to the Y ones.
      return TImageEnViewContainer.TImageEnViewXScr2Bmp(hview, x);
    }

    public int YClientToBitmap(int y)
    {
      return TImageEnViewContainer.TImageEnViewYScr2Bmp(hview, y);
    }

    public int XBitmapToClient(int x)
    {
      // Opposite direction to XClientToBitmap along the same axis.
      return TImageEnViewContainer.TImageEnViewXBmp2Scr(hview, x);
    }

    public int YBitmapToClient(int y)
    {
      // Opposite direction to YClientToBitmap along the same axis.
      return TImageEnViewContainer.TImageEnViewYBmp2Scr(hview, y);
    }

    #endregion

		#region Selection and Annotations

    #region Basic Selection

		/// <summary>
		/// Gets a value indicating whether a selection is active.
		/// </summary>
		[Browsable(false)]
		public bool Selected
    {
			// Read-only: there is no setter, so a selection is cleared only through UnSelect or
			// the native side.
			get { return TImageEnViewContainer.TImageEnViewGetSelected(hview); }
		}

		/// <summary>
		/// Unselect current selection.
		/// </summary>
		public void UnSelect()
    {
      TImageEnViewContainer.TImageEnViewDeselect(hview);
		}

    public void SetSelectionColors(Color color1, Color color2)
    {
      // Both System.Drawing colors are converted to IERGB before the call, the same way BackColor
      // converts its value.
      TImageEnViewContainer.TImageEnViewSetSelColors(hview, new IERGB(color1), new IERGB(color2));
    }

		#endregion

		#region Extended Selection

		public void SaveSelection(Stream stream)
    {
      // A TIEXStream wrapper is built around the caller's stream for the native call and disposed
      // right after. The native side receives the wrapper's delphistream, not the Stream itself.
      TIEXStream strm = new TIEXStream(stream);
      TImageEnViewContainer.TImageEnViewSaveSelectionToStream(hview, strm.delphistream);
      strm.Dispose();
		}

		public bool LoadSelection(Stream stream)
    {
      TIEXStream strm = new TIEXStream(stream);
      // The result is kept in a local so the wrapper can be disposed before it is returned.
      bool res = TImageEnViewContainer.TImageEnViewLoadSelectionFromStream(hview, strm.delphistream);
      strm.Dispose();
      return res;
		}

    #endregion

    #region Measures and objects

    /// <summary>
    /// The vector-interaction properties below all use one native function and address a kind by
    /// its ObjectInserting number.
    /// </summary>
    [Browsable(true)]
    [Category("Mouse Interactions")]
    [Description("If true shows the area of the selection")]
    [DefaultValue(false)]
    [RefreshProperties(RefreshProperties.All)]
    public bool EnableShowSelectionArea
    {
      // The third argument is an ObjectInserting value. The same read/write convention applies:
      // true writes, false reads and ignores the last argument.
      get { return TImageEnViewContainer.TImageEnVectMouseInteractVt(hview, false, (int)ObjectInserting.MeasureArea, false); }
      set { TImageEnViewContainer.TImageEnVectMouseInteractVt(hview, true, (int)ObjectInserting.MeasureArea, value); }
    }

    [Browsable(true)]
    [Category("Mouse Interactions")]
    [Description("If true shows the length (perimeter) of the selection")]
    [DefaultValue(false)]
    [RefreshProperties(RefreshProperties.All)]
    public bool EnableShowSelectionLen
    {
      // Same read/write pattern; MeasureLineLen is 1.
      get { return TImageEnViewContainer.TImageEnVectMouseInteractVt(hview, false, (int)ObjectInserting.MeasureLineLen, false); }
      set { TImageEnViewContainer.TImageEnVectMouseInteractVt(hview, true, (int)ObjectInserting.MeasureLineLen, value); }
    }

    /// <summary>
    /// Numbers are explicit because the int is what the native vector call receives. Kinds run from
    /// 0 to 14, and None is set apart at 1000, outside that run.
    /// </summary>
    public enum ObjectInserting
    {
      None = 1000,
      MeasureArea = 0,
      MeasureLineLen = 1,
      Line = 2,
      Box = 3,
      Ellipse = 4,
      Image = 5,
      Text = 6,
      ObjectSelect = 7,
      DragLen = 8,
      Ruler = 9,
      PolyLine = 10,
      Angle = 11,
      Memo = 12,
      LineLabel = 13,
      EditPolyLine = 14
    }

    /// <summary>
    /// Specifies which kind of object the user inserts with the mouse.
    /// </summary>
    [Browsable(true)]
    [Category("Mouse Interactions")]
    [Description("A value of ObjectInserting enumeration.")]
    [DefaultValue(ObjectInserting.None)]
    [RefreshProperties(RefreshProperties.All)]
    public ObjectInserting EnableObjectInserting
    {
      get
      {
        // Probes kinds 0 to 13 in numeric order and returns the first one the native side reports
        // as on, so when several are on the lowest number wins. Example: with Box (3) and Text (6)
        // both on, Box is returned. If none of the probed kinds is on, None is returned.
        for (int i = 0; i < 14; i++)
        {
          if (TImageEnViewContainer.TImageEnVectMouseInteractVt(hview, false, i, false))
            return (ObjectInserting)i;
        }
        return ObjectInserting.None;
      }
      // Always passes true, so the chosen kind is turned on; this call sends no false for any
      // other kind. Setting None sends 1000.
      set { TImageEnViewContainer.TImageEnVectMouseInteractVt(hview, true, (int)value, true); }
    }

    [Browsable(true)]
    [Category("Mouse Interactions")]
    [Description("If True (default) allows to move an object only using the central grip. If False, allows to move an object just clicking on it (the central grip disappairs).")]
    [DefaultValue(true)]
    public bool ObjectsUseCentralGrip
    {
      // Separate native getter and setter, not the shared vector-interaction function.
      get { return TImageEnViewContainer.TImageEnVectGetUseCentralGrip(hview); }
      set { TImageEnViewContainer.TImageEnVectSetUseCentralGrip(hview, value); }
    }

    [Browsable(true)]
    [Category("Mouse Interactions")]
    [Description("If true allows objects selection or modify")]
    [DefaultValue(false)]
    [RefreshProperties(RefreshProperties.All)]
    public bool EnableObjectSelect
    {
      // Same read/write pattern; ObjectSelect is 7.
      get { return TImageEnViewContainer.TImageEnVectMouseInteractVt(hview, false, (int)ObjectInserting.ObjectSelect, false); }
      set { TImageEnViewContainer.TImageEnVectMouseInteractVt(hview, true, (int)ObjectInserting.ObjectSelect, value); }
    }

    [Browsable(true)]
    [Category("Mouse Interactions")]
    [Description("If true dynamically measure distance")]
    [DefaultValue(false)]
    [RefreshProperties(RefreshProperties.All)]
    public bool EnableMeasureDistance
    {
      // Same read/write pattern; DragLen is 8, the kind whose completion raises DragLenEnd.
      get { return TImageEnViewContainer.TImageEnVectMouseInteractVt(hview, false, (int)ObjectInserting.DragLen, false); }
      set { TImageEnViewContainer.TImageEnVectMouseInteractVt(hview, true, (int)ObjectInserting.DragLen, value); }
    }

    [Browsable(true)]
    [Category("Mouse Interactions")]
    [Description("If true edit (add/move/delete) points of a poyline. Press CTRL to remove a point.")]
    [DefaultValue(false)]
    [RefreshProperties(RefreshProperties.All)]
    public bool EnableEditPolyline
    {
      // Same read/write pattern; EditPolyLine is 14.
      get { return TImageEnViewContainer.TImageEnVectMouseInteractVt(hview, false, (int)ObjectInserting.EditPolyLine, false); }
      set { TImageEnViewContainer.TImageEnVectMouseInteractVt(hview, true, (int)ObjectInserting.EditPolyLine, value); }
    }

    public double GetSelectionArea()
    {
      // Value comes straight from the native side; no unit conversion happens here.
      return TImageEnViewContainer.TImageEnVectGetSelectionArea(hview);
    }

    public double GetSelectionLen()
    {
      // Value comes straight from the native side, like GetSelectionArea.
      return TImageEnViewContainer.TImageEnVectGetSelectionLen(hview);
    }

    public IEPoint GetSelectionCentroid()
    {
      // X and Y are read with two separate native calls and combined into one IEPoint.
      return new IEPoint(TImageEnViewContainer.TImageEnVectGetSelectionCentroidX(hview), TImageEnViewContainer.TImageEnVectGetSelectionCentroidY(hview));
    }

    [Browsable(true)]
    [Category("Measures")]
    [Description("If True, on measurements will be also calculated the mouse movements")]
    [DefaultValue(true)]
    public bool MeasureTrack
    {
      // Plain native flag; the constructor does not set it.
      get { return TImageEnViewContainer.TImageEnVectGetMeasureTrack(hview); }
      set { TImageEnViewContainer.TImageEnVectSetMeasureTrack(hview, value); }
    }

    public void CancelInteracts()
    {
      // Single native call with no arguments besides the view handle.
      TImageEnViewContainer.TImageEnVectCancelInteracts(hview);
    }

    [Browsable(true)]
    [Category("Selection")]
    [Description("MaxSelectionDistance indicates the maximum distance (in bitmap pixels) from which an object may be selected")]
    [DefaultValue(-1)]
    public int MaxSelectionDistance
    {
      // Plain native pass-through; -1 is the declared default.
      get { return TImageEnViewContainer.TImageEnVectGetMaxSelectionDistance(hview); }
      set { TImageEnViewContainer.TImageEnVectSetMaxSelectionDistance(hview, value); }
    }

    [Browsable(false)]
    public bool EnableAnnotationsZoom
    {
      // The public name differs from the native one: it maps to the native ZoomObjectsWidth getter
      // and setter.
      get { return TImageEnViewContainer.TImageEnVectGetZoomObjectsWidth(hview); }
      set { TImageEnViewContainer.TImageEnVectSetZoomObjectsWidth(hview, value); }
    }

    #endregion

		#endregion

		#endregion

    #region . VIEWER EVENTS .

    /// <summary>
    /// Typed handler, so subscribers get IEProgressEventArgs without a cast.
    /// </summary>
    public delegate void ProgressEventHandler(object sender, IEProgressEventArgs e);

    /// <summary>
    /// Occurs during image processing or input/output operations.
    /// </summary>
    [Browsable(true)]
    [Category("Interactions")]
    [Description("Progress event is called on image processing or input/output operations")]
    public event ProgressEventHandler Progress
    {
      add
      {
        // Combining with the value from the table: on the first add the table yields null, and
        // null + h1 gives just h1. Example: the first subscriber attaches the native progress
        // callback; a second gives h1 + h2 and the callback is set again to the same delegate
        // instance.
        eventTable["Progress"] = (ProgressEventHandler)eventTable["Progress"] + value;
        // The result can be null here only if value itself was null; in that case the native
        // callback is detached.
        if (eventTable["Progress"] == null)
          TImageEnViewContainer.TImageEnViewSetOnProgress(hview, null);
        else
          TImageEnViewContainer.TImageEnViewSetOnProgress(hview, onProgressCallBack);
      }
      remove
      {
        // Subtracting the last handler yields null. That null is stored and makes the branch below
        // detach the native callback. Removing a handler that was never added leaves the list
        // unchanged.
        eventTable["Progress"] = (ProgressEventHandler)eventTable["Progress"] - value;
        if (eventTable["Progress"] == null)
          TImageEnViewContainer.TImageEnViewSetOnProgress(hview, null);
        else
          TImageEnViewContainer.TImageEnViewSetOnProgress(hview, onProgressCallBack);
      }
    }

    /// <summary>
    /// Invoked by the native side with a percentage. The table is read once for the null test and
    /// again for the call, and the int is wrapped unchanged in IEProgressEventArgs.
    /// </summary>
    private void OnProgressFunction(int percentage)
    {
      if (eventTable["Progress"] != null)
        ((ProgressEventHandler)eventTable["Progress"])(this, new IEProgressEventArgs(percentage));
    }

    /// <summary>
    /// Hides Control.MouseDown. Subscribing through an IEViewer reference wires the native
    /// mouse-down callback, and the arguments are built from the native button index and
    /// coordinates.
    /// </summary>
    new public event MouseEventHandler MouseDown
    {
      add
      {
        // Same add/attach pattern as Progress, keyed "MouseDown".
        eventTable["MouseDown"] = (MouseEventHandler)eventTable["MouseDown"] + value;
        if (eventTable["MouseDown"] == null)
          TImageEnViewContainer.TImageEnViewSetOnMouseDown(hview, null);
        else
          TImageEnViewContainer.TImageEnViewSetOnMouseDown(hview, onMouseDownCallBack);
      }
      remove
      {
        // Same remove/detach pattern as Progress.
        eventTable["MouseDown"] = (MouseEventHandler)eventTable["MouseDown"] - value;
        if (eventTable["MouseDown"] == null)
          TImageEnViewContainer.TImageEnViewSetOnMouseDown(hview, null);
        else
          TImageEnViewContainer.TImageEnViewSetOnMouseDown(hview, onMouseDownCallBack);
      }
    }

    /// <summary>
    /// Hides Control.MouseUp and uses the same native-callback wiring as MouseDown.
    /// </summary>
    new public event MouseEventHandler MouseUp
    {
      add
      {
        eventTable["MouseUp"] = (MouseEventHandler)eventTable["MouseUp"] + value;
        if (eventTable["MouseUp"] == null)
          TImageEnViewContainer.TImageEnViewSetOnMouseUp(hview, null);
        else
          TImageEnViewContainer.TImageEnViewSetOnMouseUp(hview, onMouseUpCallBack);
      }
      remove
      {
        eventTable["MouseUp"] = (MouseEventHandler)eventTable["MouseUp"] - value;
        if (eventTable["MouseUp"] == null)
          TImageEnViewContainer.TImageEnViewSetOnMouseUp(hview, null);
        else
          TImageEnViewContainer.TImageEnViewSetOnMouseUp(hview, onMouseUpCallBack);
      }
    }

    // maps the native button index to the Windows Forms button
    private static MouseButtons ToMouseButtons(int button)
    {
      // Example: native 1 becomes Right and native 2 Middle; any other value, such as 3 or -1,
      // becomes None.
      switch (button)
      {
        case 0:
          return MouseButtons.Left;
        case 1:
          return MouseButtons.Right;
        case 2:
          return MouseButtons.Middle;
        default:
          return MouseButtons.None;
      }
    }

    private void OnMouseDownFunction(int button, int shift, int x, int y)
    {
      // The shift argument is not forwarded. The args carry the mapped button, a click count of 1,
      // the native x and y, and a wheel delta of 0.
      if (eventTable["MouseDown"] != null)
        ((MouseEventHandler)eventTable["MouseDown"])(this, new MouseEventArgs(ToMouseButtons(button), 1, x, y, 0));
    }

    private void OnMouseUpFunction(int button, int shift, int x, int y)
    {
      // Same argument construction as OnMouseDownFunction, for button release.
      if (eventTable["MouseUp"] != null)
        ((MouseEventHandler)eventTable["MouseUp"])(this, new MouseEventArgs(ToMouseButtons(button), 1, x, y, 0));
    }

    /// <summary>
    /// Hides Control.Click, so clicks reach subscribers only through the native click callback.
    /// </summary>
    new public event EventHandler Click
    {
      add
      {
        eventTable["Click"] = (EventHandler)eventTable["Click"] + value;
        if (eventTable["Click"] == null)
          TImageEnViewContainer.TImageEnViewSetOnClick(hview, null);
        else
          TImageEnViewContainer.TImageEnViewSetOnClick(hview, onClickCallBack);
      }
      remove
      {
        eventTable["Click"] = (EventHandler)eventTable["Click"] - value;
        if (eventTable["Click"] == null)
          TImageEnViewContainer.TImageEnViewSetOnClick(hview, null);
        else
          TImageEnViewContainer.TImageEnViewSetOnClick(hview, onClickCallBack);
      }
    }

    /// <summary>
    /// Hides Control.MouseClick; handlers get MouseEventArgs built the same way as for MouseDown.
    /// </summary>
    new public event MouseEventHandler MouseClick
    {
      add
      {
        eventTable["MouseClick"] = (MouseEventHandler)eventTable["MouseClick"] + value;
        if (eventTable["MouseClick"] == null)
          TImageEnViewContainer.TImageEnViewSetOnMouseClick(hview, null);
        else
          TImageEnViewContainer.TImageEnViewSetOnMouseClick(hview, onMouseClickCallBack);
      }
      remove
      {
        eventTable["MouseClick"] = (MouseEventHandler)eventTable["MouseClick"] - value;
        if (eventTable["MouseClick"] == null)
          TImageEnViewContainer.TImageEnViewSetOnMouseClick(hview, null);
        else
          TImageEnViewContainer.TImageEnViewSetOnMouseClick(hview, onMouseClickCallBack);
      }
    }

    /// <summary>
    /// Hides Control.MouseDoubleClick. Its args are built like the other mouse events, including a
    /// click count of 1.
    /// </summary>
    new public event MouseEventHandler MouseDoubleClick
    {
      add
      {
        eventTable["MouseDoubleClick"] = (MouseEventHandler)eventTable["MouseDoubleClick"] + value;
        if (eventTable["MouseDoubleClick"] == null)
          TImageEnViewContainer.TImageEnViewSetOnMouseDoubleClick(hview, null);
        else
          TImageEnViewContainer.TImageEnViewSetOnMouseDoubleClick(hview, onMouseDoubleClickCallBack);
      }
      remove
      {
        eventTable["MouseDoubleClick"] = (MouseEventHandler)eventTable["MouseDoubleClick"] - value;
        if (eventTable["MouseDoubleClick"] == null)
          TImageEnViewContainer.TImageEnViewSetOnMouseDoubleClick(hview, null);
        else
          TImageEnViewContainer.TImageEnViewSetOnMouseDoubleClick(hview, onMouseDoubleClickCallBack);
      }
    }

    /// <summary>
    /// Plain EventHandler; the native callback passes no data, so handlers get an empty EventArgs.
    /// </summary>
    public event EventHandler FinishWork
    {
      add
      {
        eventTable["FinishWork"] = (EventHandler)eventTable["FinishWork"] + value;
        if (eventTable["FinishWork"] == null)
          TImageEnViewContainer.TImageEnViewSetOnFinishWork(hview, null);
        else
          TImageEnViewContainer.TImageEnViewSetOnFinishWork(hview, onFinishWorkCallBack);
      }
      remove
      {
        eventTable["FinishWork"] = (EventHandler)eventTable["FinishWork"] - value;
        if (eventTable["FinishWork"] == null)
          TImageEnViewContainer.TImageEnViewSetOnFinishWork(hview, null);
        else
          TImageEnViewContainer.TImageEnViewSetOnFinishWork(hview, onFinishWorkCallBack);
      }
    }

    /// <summary>
    /// Same add/remove pattern, keyed "SelectionChanging"; no data reaches the handlers.
    /// </summary>
    public event EventHandler SelectionChanging
    {
      add
      {
        eventTable["SelectionChanging"] = (EventHandler)eventTable["SelectionChanging"] + value;
        if (eventTable["SelectionChanging"] == null)
          TImageEnViewContainer.TImageEnViewSetOnSelectionChanging(hview, null);
        else
          TImageEnViewContainer.TImageEnViewSetOnSelectionChanging(hview, onSelectionChangingCallBack);
      }
      remove
      {
        eventTable["SelectionChanging"] = (EventHandler)eventTable["SelectionChanging"] - value;
        if (eventTable["SelectionChanging"] == null)
          TImageEnViewContainer.TImageEnViewSetOnSelectionChanging(hview, null);
        else
          TImageEnViewContainer.TImageEnViewSetOnSelectionChanging(hview, onSelectionChangingCallBack);
      }
    }

    /// <summary>
    /// Same add/remove pattern, keyed "SelectionChanged"; no data reaches the handlers.
    /// </summary>
    public event EventHandler SelectionChanged
    {
      add
      {
        eventTable["SelectionChanged"] = (EventHandler)eventTable["SelectionChanged"] + value;
        if (eventTable["SelectionChanged"] == null)
          TImageEnViewContainer.TImageEnViewSetOnSelectionChanged(hview, null);
        else
          TImageEnViewContainer.TImageEnViewSetOnSelectionChanged(hview, onSelectionChangedCallBack);
      }
      remove
      {
        eventTable["SelectionChanged"] = (EventHandler)eventTable["SelectionChanged"] - value;
        if (eventTable["SelectionChanged"] == null)
          TImageEnViewContainer.TImageEnViewSetOnSelectionChanged(hview, null);
        else
          TImageEnViewContainer.TImageEnViewSetOnSelectionChanged(hview, onSelectionChangedCallBack);
      }
    }

    /// <summary>
    /// Stored under "DblClick", the key that DoubleClick also uses.
    /// </summary>
    public event EventHandler DblClick
    {
      add
      {
        eventTable["DblClick"] = (EventHandler)eventTable["DblClick"] + value;
        if (eventTable["DblClick"] == null)
          TImageEnViewContainer.TImageEnViewSetOnDblClick(hview, null);
        else
          TImageEnViewContainer.TImageEnViewSetOnDblClick(hview, onDblClickCallBack);
      }
      remove
      {
        eventTable["DblClick"] = (EventHandler)eventTable["DblClick"] - value;
        if (eventTable["DblClick"] == null)
          TImageEnViewContainer.TImageEnViewSetOnDblClick(hview, null);
        else
          TImageEnViewContainer.TImageEnViewSetOnDblClick(hview, onDblClickCallBack);
      }
    }

    /// <summary>
    /// Same as DblClick.
    /// </summary>
    [Browsable(false)]
    new public event EventHandler DoubleClick
    {
      // Uses the "DblClick" key, so handlers from either event share one list. Example: h1 added
      // here and h2 added via DblClick both run on each native double-click, and either name can
      // remove either handler.
      add
      {
        eventTable["DblClick"] = (EventHandler)eventTable["DblClick"] + value;
        if (eventTable["DblClick"] == null)
          TImageEnViewContainer.TImageEnViewSetOnDblClick(hview, null);
        else
          TImageEnViewContainer.TImageEnViewSetOnDblClick(hview, onDblClickCallBack);
      }
      remove
      {
        eventTable["DblClick"] = (EventHandler)eventTable["DblClick"] - value;
        if (eventTable["DblClick"] == null)
          TImageEnViewContainer.TImageEnViewSetOnDblClick(hview, null);
        else
          TImageEnViewContainer.TImageEnViewSetOnDblClick(hview, onDblClickCallBack);
      }
    }

    /// <summary>
    /// A new EventArgs is created for every native click.
    /// </summary>
    private void OnClickFunction()
    {
      if (eventTable["Click"] != null)
        ((EventHandler)eventTable["Click"])(this, new EventArgs());
    }

    private void OnMouseClickFunction(int button, int shift, int x, int y)
    {
      // Same button mapping and argument construction as the mouse-down handler.
      if (eventTable["MouseClick"] != null)
        ((MouseEventHandler)eventTable["MouseClick"])(this, new MouseEventArgs(ToMouseButtons(button), 1, x, y, 0));
    }

    private void OnMouseDoubleClickFunction(int button, int shift, int x, int y)
    {
      // Same button mapping and argument construction as the mouse-down handler.
      if (eventTable["MouseDoubleClick"] != null)
        ((MouseEventHandler)eventTable["MouseDoubleClick"])(this, new MouseEventArgs(ToMouseButtons(button), 1, x, y, 0));
    }

    private void OnDblClickFunction()
    {
      // Serves both DblClick and DoubleClick subscribers, through their shared key.
      if (eventTable["DblClick"] != null)
        ((EventHandler)eventTable["DblClick"])(this, new EventArgs());
    }

    private void OnFinishWorkFunction()
    {
      // Raised from the native finish callback with an empty EventArgs.
      if (eventTable["FinishWork"] != null)
        ((EventHandler)eventTable["FinishWork"])(this, new EventArgs());
    }

    private void OnSelectionChangingFunction()
    {
      // Raised from the native callback with an empty EventArgs.
      if (eventTable["SelectionChanging"] != null)
        ((EventHandler)eventTable["SelectionChanging"])(this, new EventArgs());
    }

    private void OnSelectionChangedFunction()
    {
      // Raised from the native callback with an empty EventArgs.
      if (eventTable["SelectionChanged"] != null)
        ((EventHandler)eventTable["SelectionChanged"])(this, new EventArgs());
    }

    /// <summary>
    /// Declared as a plain EventHandler, although the args are IEDragLenEndEventArgs; handlers cast
    /// e to read the length.
    /// </summary>
    public event EventHandler DragLenEnd
    {
      add
      {
        eventTable["DragLenEnd"] = (EventHandler)eventTable["DragLenEnd"] + value;
        if (eventTable["DragLenEnd"] == null)
          TImageEnViewContainer.TImageEnViewSetOnDragLenEnd(hview, null);
        else
          TImageEnViewContainer.TImageEnViewSetOnDragLenEnd(hview, onDragLenEndCallBack);
      }
      remove
      {
        eventTable["DragLenEnd"] = (EventHandler)eventTable["DragLenEnd"] - value;
        if (eventTable["DragLenEnd"] == null)
          TImageEnViewContainer.TImageEnViewSetOnDragLenEnd(hview, null);
        else
          TImageEnViewContainer.TImageEnViewSetOnDragLenEnd(hview, onDragLenEndCallBack);
      }
    }

    /// <summary>
    /// The native length is a double and is passed to the args unchanged.
    /// </summary>
    private void OnDragLenEndFunction(double length)
    {
      if (eventTable["DragLenEnd"] != null)
        ((EventHandler)eventTable["DragLenEnd"])(this, new IEDragLenEndEventArgs(length));
    }

    /// <summary>
    /// Handlers receive IEObjectEventArgs, built from this viewer and the native object id; they
    /// cast e to reach them.
    /// </summary>
    public event EventHandler NewObject
    {
      add
      {
        eventTable["NewObject"] = (EventHandler)eventTable["NewObject"] + value;
        if (eventTable["NewObject"] == null)
          TImageEnViewContainer.TImageEnViewSetOnNewObject(hview, null);
        else
          TImageEnViewContainer.TImageEnViewSetOnNewObject(hview, onNewObjectCallBack);
      }
      remove
      {
        eventTable["NewObject"] = (EventHandler)eventTable["NewObject"] - value;
        if (eventTable["NewObject"] == null)
          TImageEnViewContainer.TImageEnViewSetOnNewObject(hview, null);
        else
          TImageEnViewContainer.TImageEnViewSetOnNewObject(hview, onNewObjectCallBack);
      }
    }

    /// <summary>
    /// hobj is the native object number passed along with this viewer.
    /// </summary>
    private void OnNewObjectFunction(int hobj)
    {
      if (eventTable["NewObject"] != null)
        ((EventHandler)eventTable["NewObject"])(this, new IEObjectEventArgs(this, hobj));
    }

    /// <summary>
    /// Same object-args pattern as NewObject, keyed "ObjectDblClick".
    /// </summary>
    public event EventHandler ObjectDblClick
    {
      add
      {
        eventTable["ObjectDblClick"] = (EventHandler)eventTable["ObjectDblClick"] + value;
        if (eventTable["ObjectDblClick"] == null)
          TImageEnViewContainer.TImageEnViewSetOnObjectDblClick(hview, null);
        else
          TImageEnViewContainer.TImageEnViewSetOnObjectDblClick(hview, onObjectDblClickCallBack);
      }
      remove
      {
        eventTable["ObjectDblClick"] = (EventHandler)eventTable["ObjectDblClick"] - value;
        if (eventTable["ObjectDblClick"] == null)
          TImageEnViewContainer.TImageEnViewSetOnObjectDblClick(hview, null);
        else
          TImageEnViewContainer.TImageEnViewSetOnObjectDblClick(hview, onObjectDblClickCallBack);
      }
    }

    /// <summary>
    /// Wraps the native object id exactly as OnNewObjectFunction does.
    /// </summary>
    private void OnObjectDblClickFunction(int hobj)
    {
      if (eventTable["ObjectDblClick"] != null)
        ((EventHandler)eventTable["ObjectDblClick"])(this, new IEObjectEventArgs(this, hobj));
    }

    /// <summary>
    /// Same object-args pattern, keyed "ObjectOver".
    /// </summary>
    public event EventHandler ObjectOver
    {
      add
      {
        eventTable["ObjectOver"] = (EventHandler)eventTable["ObjectOver"] + value;
        if (eventTable["ObjectOver"] == null)
          TImageEnViewContainer.TImageEnViewSetOnObjectOver(hview, null);
        else
          TImageEnViewContainer.TImageEnViewSetOnObjectOver(hview, onObjectOverCallBack);
      }
      remove
      {
        eventTable["ObjectOver"] = (EventHandler)eventTable["ObjectOver"] - value;
        if (eventTable["ObjectOver"] == null)
          TImageEnViewContainer.TImageEnViewSetOnObjectOver(hview, null);
        else
          TImageEnViewContainer.TImageEnViewSetOnObjectOver(hview, onObjectOverCallBack);
      }
    }

    /// <summary>
    /// Wraps the native object id exactly as OnNewObjectFunction does.
    /// </summary>
    private void OnObjectOverFunction(int hobj)
    {
      if (eventTable["ObjectOver"] != null)
        ((EventHandler)eventTable["ObjectOver"])(this, new IEObjectEventArgs(this, hobj));
    }

    /// <summary>
    /// Unlike the other object events, the native callback carries no object id, so handlers get a
    /// plain EventArgs.
    /// </summary>
    public event EventHandler SelectObject
    {
      add
      {
        eventTable["SelectObject"] = (EventHandler)eventTable["SelectObject"] + value;
        if (eventTable["SelectObject"] == null)
          TImageEnViewContainer.TImageEnViewSetOnSelectObject(hview, null);
        else
          TImageEnViewContainer.TImageEnViewSetOnSelectObject(hview, onSelectObjectCallBack);
      }
      remove
      {
        eventTable["SelectObject"] = (EventHandler)eventTable["SelectObject"] - value;
        if (eventTable["SelectObject"] == null)
          TImageEnViewContainer.TImageEnViewSetOnSelectObject(hview, null);
        else
          TImageEnViewContainer.TImageEnViewSetOnSelectObject(hview, onSelectObjectCallBack);
      }
    }

    /// <summary>
    /// Object-args pattern with the native object id, keyed "UserSelectObject".
    /// </summary>
    public event EventHandler UserSelectObject
    {
      add
      {
        eventTable["UserSelectObject"] = (EventHandler)eventTable["UserSelectObject"] + value;
        if (eventTable["UserSelectObject"] == null)
          TImageEnViewContainer.TImageEnViewSetOnUserSelectObject(hview, null);
        else
          TImageEnViewContainer.TImageEnViewSetOnUserSelectObject(hview, onUserSelectObjectCallBack);
      }
      remove
      {
        eventTable["UserSelectObject"] = (EventHandler)eventTable["UserSelectObject"] - value;
        if (eventTable["UserSelectObject"] == null)
          TImageEnViewContainer.TImageEnViewSetOnUserSelectObject(hview, null);
        else
          TImageEnViewContainer.TImageEnViewSetOnUserSelectObject(hview, onUserSelectObjectCallBack);
      }
    }

    /// <summary>
    /// Object-args pattern with the native object id, keyed "UserDeSelectObject".
    /// </summary>
    public event EventHandler UserDeSelectObject
    {
      add
      {
        eventTable["UserDeSelectObject"] = (EventHandler)eventTable["UserDeSelectObject"] + value;
        if (eventTable["UserDeSelectObject"] == null)
          TImageEnViewContainer.TImageEnViewSetOnUserDeSelectObject(hview, null);
        else
          TImageEnViewContainer.TImageEnViewSetOnUserDeSelectObject(hview, onUserDeSelectObjectCallBack);
      }
      remove
      {
        eventTable["UserDeSelectObject"] = (EventHandler)eventTable["UserDeSelectObject"] - value;
        if (eventTable["UserDeSelectObject"] == null)
          TImageEnViewContainer.TImageEnViewSetOnUserDeSelectObject(hview, null);
        else
          TImageEnViewContainer.TImageEnViewSetOnUserDeSelectObject(hview, onUserDeSelectObjectCallBack);
      }
    }

    /// <summary>
    /// Handlers cast e to LayerNotifyEventArgs to read the layer index and event kind.
    /// </summary>
    public event EventHandler LayerNotify
    {
      add
      {
        eventTable["LayerNotify"] = (EventHandler)eventTable["LayerNotify"] + value;
        if (eventTable["LayerNotify"] == null)
          TImageEnViewContainer.TImageEnViewSetOnLayerNotify(hview, null);
        else
          TImageEnViewContainer.TImageEnViewSetOnLayerNotify(hview, onLayerNotifyCallBack);
      }
      remove
      {
        eventTable["LayerNotify"] = (EventHandler)eventTable["LayerNotify"] - value;
        if (eventTable["LayerNotify"] == null)
          TImageEnViewContainer.TImageEnViewSetOnLayerNotify(hview, null);
        else
          TImageEnViewContainer.TImageEnViewSetOnLayerNotify(hview, onLayerNotifyCallBack);
      }
    }

    /// <summary>
    /// Handlers cast e to DrawLayerEventArgs to read the layer index.
    /// </summary>
    public event EventHandler DrawLayer
    {
      add
      {
        eventTable["DrawLayer"] = (EventHandler)eventTable["DrawLayer"] + value;
        if (eventTable["DrawLayer"] == null)
          TImageEnViewContainer.TImageEnViewSetOnDrawLayer(hview, null);
        else
          TImageEnViewContainer.TImageEnViewSetOnDrawLayer(hview, onDrawLayerCallBack);
      }
      remove
      {
        eventTable["DrawLayer"] = (EventHandler)eventTable["DrawLayer"] - value;
        if (eventTable["DrawLayer"] == null)
          TImageEnViewContainer.TImageEnViewSetOnDrawLayer(hview, null);
        else
          TImageEnViewContainer.TImageEnViewSetOnDrawLayer(hview, onDrawLayerCallBack);
      }
    }

    /// <summary>
    /// No object id is available from the native callback here.
    /// </summary>
    private void OnSelectObjectFunction()
    {
      if (eventTable["SelectObject"] != null)
        ((EventHandler)eventTable["SelectObject"])(this, new EventArgs());
    }

    private void OnUserSelectObjectFunction(int hobj)
    {
      if (eventTable["UserSelectObject"] != null)
        ((EventHandler)eventTable["UserSelectObject"])(this, new IEObjectEventArgs(this, hobj));
    }

    private void OnUserDeSelectObjectFunction(int hobj)
    {
      if (eventTable["UserDeSelectObject"] != null)
        ((EventHandler)eventTable["UserDeSelectObject"])(this, new IEObjectEventArgs(this, hobj));
    }

    /// <summary>
    /// ev is cast to LayerEvent by its ordinal: 0 is Selected, 2 Resized and 29 NewLayer. A number
    /// beyond the list gives an unnamed enum value instead of an error.
    /// </summary>
    private void OnLayerNotifyFunction(int layer, int ev)
    {
      if (eventTable["LayerNotify"] != null)
        ((EventHandler)eventTable["LayerNotify"])(this, new LayerNotifyEventArgs(layer, (LayerEvent)ev));
    }

    private void OnDrawLayerFunction(int layer)
    {
      // The layer index goes to the args unchanged.
      if (eventTable["DrawLayer"] != null)
        ((EventHandler)eventTable["DrawLayer"])(this, new DrawLayerEventArgs(layer));
    }

    /// <summary>
    /// Reads the "LayerSelectionChange" key, which is filled by the event of that name near the end
    /// of the class.
    /// </summary>
    private void OnLayerSelectionChangeFunction()
    {
      if (eventTable["LayerSelectionChange"] != null)
        ((EventHandler)eventTable["LayerSelectionChange"])(this, new EventArgs());
    }

    /// <summary>
    /// Reads the "ImageChange" key, which is filled by the ImageChange event. chgsrc is passed on
    /// as a raw int with no enum mapping.
    /// </summary>
    private void OnImageChangeFunction(int chgsrc)
    {
      if (eventTable["ImageChange"] != null)
        ((EventHandler)eventTable["ImageChange"])(this, new ImageChangeEventArgs(chgsrc));
    }

    /// <summary>
    /// Members take implicit values from 0 in declaration order, and the native ev number is cast
    /// straight to them, so the order must stay as it is.
    /// </summary>
    public enum LayerEvent
    {
      Selected,
      Moved,
      Resized,
      Moving,
      Resizing,
      Rotating,
      Rotated,
      BeginResizing,
      BeginRotating,
      BeginMoving,
      Deselected,
      Edited,
      BeginCreating,
      Creating,
      Created,
      Action,
      LeftClicked,
      RightClicked,
      DblClicked,
      MouseOver,
      EditedPoints,
      AddedPoint,
      MovedPoint,
      Arranged,
      BeforeRemove,
      Removed,
      EditedProps,
      TextEditorClick,
      TextEditorChange,
      NewLayer
    }

    /// <summary>
    /// Public fields rather than properties; both are set once by the constructor from the native
    /// callback values.
    /// </summary>
    public class LayerNotifyEventArgs : EventArgs
    {
      public int Layer;
      public LayerEvent Event;

      public LayerNotifyEventArgs(int layer, LayerEvent ev)
      {
        Layer = layer;
        Event = ev;
      }
    }

    public class DrawLayerEventArgs : EventArgs
    {
      /// <summary>
      /// Layer index exactly as the native callback supplied it.
      /// </summary>
      public int Layer;

      public DrawLayerEventArgs(int layer)
      {
        Layer = layer;
      }
    }

    public class ImageChangeEventArgs : EventArgs
    {
      /// <summary>
      /// Raw native change-source number; no named values are defined for it in this class.
      /// </summary>
      public int ChangeSource;

      public ImageChangeEventArgs(int chgsrc)
      {
        ChangeSource = chgsrc;
      }
    }

    #endregion

    #region . UTILITIES .

    /// <summary>
    /// Centers the image
    /// </summary>
    public void CenterImage()
    {
      // Single native call; it does not change the Center flag property.
      TImageEnViewContainer.TImageEnViewCenterImage(hview);
    }

    #endregion

    #region Wheel mouse

    /// <summary>
    /// If True inverts wheel direction (default False).
    /// </summary>
    [Description("If True inverts wheel direction (default False).")]
    [Category("Mouse Interactions")]
    [Browsable(true)]
    [DefaultValue(false)]
    public bool MouseWheelInvertDirection
    {
      // Plain native flag, read and written directly.
      get { return TImageEnViewContainer.TImageEnViewWheelGetInvertDirection(hview); }
      set { TImageEnViewContainer.TImageEnViewWheelSetInvertDirection(hview, value); }
    }
    
    /// <summary>
    /// Implicit ordinals None 0, VScroll 1 and Zoom 2, cast to and from the native int.
    /// </summary>
    public enum MouseWheelActions
    {
      None, VScroll, Zoom
    }
    
    /// <summary>
    /// MouseWheelAction specifies the task to perform on mouse wheel events
    /// </summary>
    [Description("MouseWheelAction specifies the task to perform on mouse wheel events")]
    [Category("Mouse Interactions")]
    [Browsable(true)]
    [DefaultValue(MouseWheelActions.Zoom)]
    public MouseWheelActions MouseWheelAction
    {
      // Cast round-trip; a native number outside 0 to 2 becomes an unnamed enum value.
      get { return (MouseWheelActions)TImageEnViewContainer.TImageEnViewWheelGetAction(hview); }
      set { TImageEnViewContainer.TImageEnViewWheelSetAction(hview, (int)value); }
    }
    
    /// <summary>
    /// Implicit ordinals Absolute 0 and Percentage 1.
    /// </summary>
    public enum MouseWheelVariations
    {
      Absolute, Percentage
    }

    /// <summary>
    /// Specifies how much scrolls or zoom in response to mouse wheel rotation
    /// </summary>
    [Description("Specifies how much scrolls or zoom in response to mouse wheel rotation")]
    [Category("Mouse Interactions")]
    [Browsable(true)]
    [DefaultValue(MouseWheelVariations.Percentage)]
    public MouseWheelVariations MouseWheelVariation
    {
      // Cast round-trip with the native int, like MouseWheelAction.
      get { return (MouseWheelVariations)TImageEnViewContainer.TImageEnViewWheelGetVariation(hview); }
      set { TImageEnViewContainer.TImageEnViewWheelSetVariation(hview, (int)value); }
    }

    /// <summary>
    /// Value or percentage of variation
    /// </summary>
    [Description("Value or percentage of variation")]
    [Category("Mouse Interactions")]
    [Browsable(true)]
    [DefaultValue(8)]
    public int MouseWheelValue
    {
      // Plain int pass-through; 8 is the declared DefaultValue.
      get { return TImageEnViewContainer.TImageEnViewWheelGetValue(hview); }
      set { TImageEnViewContainer.TImageEnViewWheelSetValue(hview, value); }
    }

    /// <summary>
    /// Implicit ordinals Center 0 and Mouse 1.
    /// </summary>
    public enum MouseWheelZoomPositions
    {
      Center, Mouse
    }

    /// <summary>
    /// If MouseWheelAction is Zoom, MouseWheelZoomPosition specifies where the zoom act.
    /// </summary>
    [Description("If MouseWheelAction is Zoom, MouseWheelZoomPosition specifies where the zoom act.")]
    [Category("Mouse Interactions")]
    [Browsable(true)]
    [DefaultValue(MouseWheelZoomPositions.Center)]
    public MouseWheelZoomPositions MouseWheelZoomPosition
    {
      // Cast round-trip with the native int.
      get { return (MouseWheelZoomPositions)TImageEnViewContainer.TImageEnViewWheelGetZoomPosition(hview); }
      set { TImageEnViewContainer.TImageEnViewWheelSetZoomPosition(hview, (int)value); }
    }

    #endregion

    #region . LAYERS .

    [Browsable(false)]
    public bool LayersDrawBox
    {
      // Plain native flag, hidden from the designer.
      get { return TImageEnViewContainer.TImageEnViewGetLayersDrawBox(hview); }
      set { TImageEnViewContainer.TImageEnViewSetLayersDrawBox(hview, value); }
    }

    /// <summary>
    /// FindLayerAt returns an index of layer found at specified port coordinates.
    /// -1 if no layer has been found.
    /// </summary>
    public int FindLayerAt(int x, int y)
    {
      // The x and y go through unchanged; no client-to-bitmap conversion happens first.
      return TImageEnViewContainer.TImageEnViewFindLayerAt(hview, x, y);
    }

    /// <summary>
    /// FitToWidth sets zoom value so that image width fits the viewable area
    /// </summary>
    public void FitToWidth()
    {
      // Single native call; it does not change the AutoFit flag.
      TImageEnViewContainer.TImageEnViewFitToWidth(hview);
    }

    /// <summary>
    /// FitToHeight sets zoom value so that image height fits the viewable area
    /// </summary>
    public void FitToHeight()
    {
      // Single native call, the vertical counterpart of FitToWidth.
      TImageEnViewContainer.TImageEnViewFitToHeight(hview);
    }

    #endregion

    #region Automatic display controls

    /// <summary>
    /// If an image is bigger than IEViewer window it is displayed 100%; If an image is smaller than IEViewer window it is stretched to fit
    /// </summary>
    [Description("If an image is bigger than IEViewer window it is displayed 100%; If an image is smaller than IEViewer window it is stretched to fit")]
    [Category("Display")]
    [Browsable(true)]
    [DefaultValue(false)]
    public bool AutoStretch
    {
      // Separate native flag from AutoShrink; this wrapper does not coordinate the two.
      get { return TImageEnViewContainer.TImageEnViewGetAutoStretch(hview); }
      set { TImageEnViewContainer.TImageEnViewSetAutoStretch(hview, value); }
    }

    /// <summary>
    /// If an image is bigger than IEViewer window it is Shrink to fit; If an image is smaller than IEViewer window it is displayed 100%
    /// </summary>
    [Description("If an image is bigger than IEViewer window it is Shrink to fit; If an image is smaller than IEViewer window it is displayed 100%")]
    [Category("Display")]
    [Browsable(true)]
    [DefaultValue(false)]
    public bool AutoShrink
    {
      // Separate native flag from AutoStretch.
      get { return TImageEnViewContainer.TImageEnViewGetAutoShrink(hview); }
      set { TImageEnViewContainer.TImageEnViewSetAutoShrink(hview, value); }
    }

    #endregion

    #region . ANNOTATIONS .

    /// <summary>
    /// If SelectOnMouseDown is True, then a mouse down action selects an object, otherwise it waits mouse up to select.
    /// </summary>
    [Description("If SelectOnMouseDown is True, then a mouse down action selects an object, otherwise it waits mouse up to select.")]
    [Category("Mouse Interactions")]
    [Browsable(true)]
    [DefaultValue(false)]
    [RefreshProperties(RefreshProperties.All)]
    public bool ObjectsSelectOnMouseDown
    {
      // Plain native flag for object selection timing.
      get { return TImageEnViewContainer.TImageEnVectGetSelectOnMouseDown(hview); }
      set { TImageEnViewContainer.TImageEnVectSetSelectOnMouseDown(hview, value); }
    }

		#endregion

		#region . ADDITIONAL METHODS .

    /// <summary>
    /// Occurs whenever zoom or scroll occurs
    /// </summary>
    [Description("View changed event is called whenever zoom or scroll occurs")]
    [Category("Display")]
    [Browsable(true)]
    public event ViewChangeEventHandler ViewChange
    {
      // Uses its own typed ViewChangeEventHandler, so subscribers get IEViewChangeEventArgs
      // without a cast, unlike the EventHandler-based events.
      add
      {
        // Same add/attach pattern as Progress, keyed "ViewChange".
        eventTable["ViewChange"] = (ViewChangeEventHandler)eventTable["ViewChange"] + value;
        if (eventTable["ViewChange"] == null)
          TImageEnViewContainer.TImageEnViewSetOnViewChange(hview, null);
        else
          TImageEnViewContainer.TImageEnViewSetOnViewChange(hview, onViewChangeCallBack);
      }
      remove
      {
        // Same remove/detach pattern as Progress.
        eventTable["ViewChange"] = (ViewChangeEventHandler)eventTable["ViewChange"] - value;
        if (eventTable["ViewChange"] == null)
          TImageEnViewContainer.TImageEnViewSetOnViewChange(hview, null);
        else
          TImageEnViewContainer.TImageEnViewSetOnViewChange(hview, onViewChangeCallBack);
      }
    }

    public delegate void ViewChangeEventHandler(object sender, IEViewChangeEventArgs e);

    /// <summary>
    /// The native int is cast to IEViewChangeEventArgs.ViewChanged without a range check.
    /// </summary>
    private void OnViewChangeFunction(int Change)
    {
      if (eventTable["ViewChange"] != null)
        ((ViewChangeEventHandler)eventTable["ViewChange"])(this, new IEViewChangeEventArgs((IEViewChangeEventArgs.ViewChanged)Change));
    }

    /// <summary>
    /// Has no DefaultValue attribute; the constructor sets it true.
    /// </summary>
    public bool AutoCursors
    {
      get { return TImageEnViewContainer.TImageEnViewGetAutoCursors(hview); }
      set { TImageEnViewContainer.TImageEnViewSetAutoCursors(hview, value); }
    }

    /// <summary>
    /// Specifies the selection aspect ratio. -1 = normal behavior, 0 = fixed, >0 specified aspect ratio
    /// </summary>
    [Description("Specifies the selection aspect ratio. -1 = normal behavior, 0 = fixed, >0 specified aspect ratio")]
    [Category("Display")]
    [Browsable(true)]
    [DefaultValue(-1)]
    public double SelectionAspectRatio
    {
      // A double passed through unchanged; the meaning of each range is handled natively.
      get { return TImageEnViewContainer.TImageEnViewGetSelectionAspectRatio(hview); }
      set { TImageEnViewContainer.TImageEnViewSetSelectionAspectRatio(hview, value); }
    }

    /// <summary>
    /// Specifies the fixed selection width, when SelectionAspectRatio is 0.
    /// </summary>
    [Description("Specifies the fixed selection width, when SelectionAspectRatio is 0.")]
    [Category("Display")]
    [Browsable(true)]
    [DefaultValue(100)]
    public int SelectionAbsWidth
    {
      // Plain int pass-through; its counterpart SelectionAbsHeight is set separately.
      get { return TImageEnViewContainer.TImageEnViewGetSelectionAbsWidth(hview); }
      set { TImageEnViewContainer.TImageEnViewSetSelectionAbsWidth(hview, value); }
    }

    /// <summary>
    /// Specifies the fixed selection height, when SelectionAspectRatio is 0.
    /// </summary>
    [Description("Specifies the fixed selection height, when SelectionAspectRatio is 0.")]
    [Category("Display")]
    [Browsable(true)]
    [DefaultValue(100)]
    public int SelectionAbsHeight
    {
      // Plain int pass-through, the height counterpart of SelectionAbsWidth.
      get { return TImageEnViewContainer.TImageEnViewGetSelectionAbsHeight(hview); }
      set { TImageEnViewContainer.TImageEnViewSetSelectionAbsHeight(hview, value); }
    }

    public bool CenterNewObjects
    {
      // Vector-side flag, read and written with separate native getter and setter.
      get { return TImageEnViewContainer.TImageEnVectGetCenterNewObjects(hview); }
      set { TImageEnViewContainer.TImageEnVectSetCenterNewObjects(hview, value); }
    }

    public override Cursor Cursor
    {
      get { return base.Cursor; }
      set
      {
        // The base setter runs first so that the getter, which reads base, reports the new cursor.
        base.Cursor = value;
        // A copy of the cursor's handle goes to the native view; CopyHandle returns a new handle
        // each time this setter runs.
        TImageEnViewContainer.TImageEnViewSetCursor(hview, base.Cursor.CopyHandle());
      }
    }

    public Int64 InternalCursor
    {
      // The setter writes through the shared get/set native function with true; the getter below
      // passes false and 0 as a filler.
      set { TImageEnViewContainer.TImageEnViewGetSetInternalCursor(hview, true, value); }
      get { return TImageEnViewContainer.TImageEnViewGetSetInternalCursor(hview, false, 0); }
    }

    #region Internal cursors

    /// <summary>
    /// Int64 constants to assign to InternalCursor; being Int64, they need no cast there.
    /// </summary>
    public class InternalCursorType
    {
      /// <summary>
      /// The named cursors form a consecutive run, each one higher than the previous, from ZoomOut
      /// up to PlusSub, all written with the same -8 offset. SysCursor1 to SysCursor22 are the
      /// plain negatives -1 to -22.
      /// </summary>
      public const Int64 ZoomOut = -8 + 1786,
        ZoomIn = -8 + 1787,
        Cross = -8 + 1788,
        Eraser = -8 + 1789,
        Hand = -8 + 1790,
        Dropper1 = -8 + 1791,
        Cross1 = -8 + 1792,
        Cross2 = -8 + 1793,
        Resize1 = -8 + 1794,
        Resize2 = -8 + 1795,
        Resize3 = -8 + 1796,
        Resize4 = -8 + 1797,
        Move = -8 + 1798,
        Cross3 = -8 + 1799,
        Cross4 = -8 + 1800,
        Cross5 = -8 + 1801,
        Cross6 = -8 + 1802,
        Cross7 = -8 + 1803,
        Cross8 = -8 + 1804,
        Pen1 = -8 + 1805,
        Pen2 = -8 + 1806,
        Paint1 = -8 + 1807,
        Paint2 = -8 + 1808,
        Cut1 = -8 + 1809,
        Add = -8 + 1810,
        Arrow1 = -8 + 1811,
        Arrow2 = -8 + 1812,
        Dropper2 = -8 + 1813,
        Dropper3 = -8 + 1814,
        Cut2 = -8 + 1815,
        Arrow3 = -8 + 1816,
        Pen3 = -8 + 1817,
        PlusSub = -8 + 1818,
        SysCursor1 = -1,
        SysCursor2 = -2,
        SysCursor3 = -3,
        SysCursor4 = -4,
        SysCursor5 = -5,
        SysCursor6 = -6,
        SysCursor7 = -7,
        SysCursor8 = -8,
        SysCursor9 = -9,
        SysCursor10 = -10,
        SysCursor11 = -11,
        SysCursor12 = -12,
        SysCursor13 = -13,
        SysCursor14 = -14,
        SysCursor15 = -15,
        SysCursor16 = -16,
        SysCursor17 = -17,
        SysCursor18 = -18,
        SysCursor19 = -19,
        SysCursor20 = -20,
        SysCursor21 = -21,
        SysCursor22 = -22;
    }

    #endregion

    public void Stretch()
    {
      // Single native call taking only the view handle.
      TImageEnViewContainer.TImageEnViewStretch(hview);
    }

    public Graphics GetGraphics()
    {
      // Each call wraps the native canvas device context in a new Graphics object. The caller owns
      // that Graphics and should dispose it.
      return Graphics.FromHdc(TImageEnViewContainer.TImageEnViewGetCanvasHDC(hview));
    }

    /// <summary>
    /// Implicit ordinals Linear 0, Exponential 1 and Logarithmic 2, cast to and from the native
    /// int.
    /// </summary>
    public enum IETransitionTiming
    {
      Linear, Exponential, Logarithmic
    }
    public IETransitionTiming TransitionTiming
    {
      get { return (IETransitionTiming)TImageEnViewContainer.TImageEnViewGetTransitionTiming(hview); }
      set { TImageEnViewContainer.TImageEnViewSetTransitionTiming(hview, (int)value); }
    }

    public bool ZoomSelectionAspectRatio
    {
      // Plain native flag; ZoomSelection still passes its own aspectRatio argument explicitly.
      get { return TImageEnViewContainer.TImageEnViewGetZoomSelectionAspectRatio(hview); }
      set { TImageEnViewContainer.TImageEnViewSetZoomSelectionAspectRatio(hview, value); }
    }

    public void LoadWallPaper(string fileName, IEWallPaperStyle style)
    {
      // The file name string and the style, cast to int, go through unchanged.
      TImageEnViewContainer.TImageEnViewLoadWallPaper(hview, fileName, (int)style);
    }

    public void SaveSelection()
    {
      // Unlike SaveSelection(Stream), this overload takes no stream and calls a different native
      // function; it works with RestoreSelection, SavedSelectionsCount and DiscardSavedSelection.
      TImageEnViewContainer.TImageEnViewSaveSelection(hview);
    }

    public bool RestoreSelection()
    {
      // The bool comes straight from the native call.
      return TImageEnViewContainer.TImageEnViewRestoreSelection(hview);
    }

    [Browsable(false)]
    public int SavedSelectionsCount
    {
      // Read-only count from the native side.
      get { return TImageEnViewContainer.TImageEnViewGetSavedSelectionsCount(hview); }
    }

    public bool DiscardSavedSelection()
    {
      // The bool comes straight from the native call.
      return TImageEnViewContainer.TImageEnViewDiscardSavedSelection(hview);
    }

    /// <summary>
    /// Makes grayed the unselected area (the area out of selection).
    /// </summary>
    [Description("Makes grayed the unselected area (the area out of selection).")]
    [Category("Selection")]
    [Browsable(true)]
    [DefaultValue(false)]
    public bool SelectionMarkOuter
    {
      // Native flag; SetSelectionMarkOuterStyle sets alpha and color through a separate call.
      get { return TImageEnViewContainer.TImageEnViewGetSelectionOptionsMarkOuter(hview); }
      set { TImageEnViewContainer.TImageEnViewSetSelectionOptionsMarkOuter(hview, value); }
    }

    /// <summary>
    /// If true then transparent areas of a layer are selectable.
    /// </summary>
    [Description("If true then transparent areas of a layer are selectable.")]
    [Category("Selection")]
    [Browsable(true)]
    [DefaultValue(false)]
    public bool SelectTransparentLayers
    {
      // Plain native flag for layer selection.
      get { return TImageEnViewContainer.TImageEnViewGetSelectionOptionsSelectTranspLayers(hview); }
      set { TImageEnViewContainer.TImageEnViewSetSelectionOptionsSelectTranspLayers(hview, value); }
    }

    public void AbortTransition()
    {
      // Single native call taking only the view handle.
      TImageEnViewContainer.TImageEnViewAbortTransition(hview);
    }

    public void DisplayImageRect(int x1, int y1, int x2, int y2)
    {
      // The four corners are passed as separate ints, not as a Rectangle, in the order x1, y1, x2,
      // y2.
      TImageEnViewContainer.TImageEnViewDisplayImageRect(hview, x1, y1, x2, y2);
    }

    /// <summary>
    /// When true polylines can be painted out of background bitmap bounding box
    /// </summary>
    [Description("When true polylines can be painted out of background bitmap bounding box")]
    [Category("Mouse Interactions")]
    [Browsable(true)]
    [DefaultValue(false)]
    [RefreshProperties(RefreshProperties.All)]
    public bool AllowOutOfBitmapPolylines
    {
      // Vector-side flag, separate from AllowOutOfBitmapMoving.
      get { return TImageEnViewContainer.TImageEnVectGetAllowOutOfBitmapPolylines(hview); }
      set { TImageEnViewContainer.TImageEnVectSetAllowOutOfBitmapPolylines(hview, value); }
    }

    /// <summary>
    /// When true objects can be moved out of background bitmap bounding box
    /// </summary>
    [Description("When true polylines can be painted out of background bitmap bounding box")]
    [Category("Mouse Interactions")]
    [Browsable(true)]
    [DefaultValue(true)]
    [RefreshProperties(RefreshProperties.All)]
    public bool AllowOutOfBitmapMoving
    {
      // A separate native flag from AllowOutOfBitmapPolylines; its DefaultValue is true, while
      // that one's is false.
      get { return TImageEnViewContainer.TImageEnVectGetAllowOutOfBitmapMoving(hview); }
      set { TImageEnViewContainer.TImageEnVectSetAllowOutOfBitmapMoving(hview, value); }
    }

    /// <summary>
    /// Hides Control.Focus and returns nothing. Focus goes through the native view; calls made
    /// through a Control reference still reach the base method.
    /// </summary>
    new public void Focus()
    {
      TImageEnViewContainer.TImageEnViewSetFocus(hview);
    }

    protected override bool IsInputKey(Keys keyData)
    {
      // Modifiers are masked off with Keys.KeyCode, so Shift+Left counts as Left. Only the eight
      // navigation keys return true, which makes Windows Forms deliver them to the control instead
      // of using them for focus movement. Example: Keys.Left | Keys.Shift gives true, Keys.Tab
      // gives false.
      return Array.IndexOf(new[] { Keys.Left, Keys.Right, Keys.Up, Keys.Down, Keys.PageUp, Keys.PageDown, Keys.Home, Keys.End }, keyData & Keys.KeyCode) >= 0;
    }

    public void SetExternalImage(IEImage externalImage)
    {
      // Passes the other image's own hview field; a null externalImage throws
      // NullReferenceException before any native call.
      TImageEnViewContainer.TImageEnViewSetExternalBitmap(hview, externalImage.hview);
    }

    public IEGripShape ObjGripShape
    {
      // Cast round-trip between IEGripShape and the native int.
      get { return (IEGripShape)TImageEnViewContainer.TImageEnVectGetObjGripShape(hview); }
      set { TImageEnViewContainer.TImageEnVectSetObjGripShape(hview, (int)value); }
    }

    /// <summary>
    /// EnableInteractionHints allows to display information about hints and size of selected area or newly created objects
    /// </summary>
    /// <remarks>EnableInteractionHints encloses the size of selected area or newly created objects in some form of text inside 
    /// angle brackets, both two sizes are shown, when selected area or a newly created object is resized</remarks>
    public bool EnableInteractionHints
    {
      // Plain native flag, read and written directly.
      get { return TImageEnViewContainer.TImageEnViewGetEnableInteractionHints(hview); }
      set { TImageEnViewContainer.TImageEnViewSetEnableInteractionHints(hview, value); }
    }

    /// <summary>
    /// Static: no view handle is passed, so it is not tied to any one IEViewer and can be read or
    /// set without an instance.
    /// </summary>
    public static bool UseGDIPlus
    {
      // true writes and false reads; the getter passes false as the value only as a filler.
      get { return TImageEnViewContainer.GetSet_iegUseGDIPlus(false, false); }
      set { TImageEnViewContainer.GetSet_iegUseGDIPlus(true, value); }
    }

    /// <summary>
    /// No data comes from the native callback; handlers get an empty EventArgs.
    /// </summary>
    public event EventHandler DShowNewFrame
    {
      add
      {
        eventTable["DShowNewFrame"] = (EventHandler)eventTable["DShowNewFrame"] + value;
        if (eventTable["DShowNewFrame"] == null)
          TImageEnViewContainer.TImageEnViewSetOnDShowNewFrame(hview, null);
        else
          TImageEnViewContainer.TImageEnViewSetOnDShowNewFrame(hview, onDShowNewFrameCallBack);
      }
      remove
      {
        eventTable["DShowNewFrame"] = (EventHandler)eventTable["DShowNewFrame"] - value;
        if (eventTable["DShowNewFrame"] == null)
          TImageEnViewContainer.TImageEnViewSetOnDShowNewFrame(hview, null);
        else
          TImageEnViewContainer.TImageEnViewSetOnDShowNewFrame(hview, onDShowNewFrameCallBack);
      }
    }
    /// <summary>
    /// Raised from the native new-frame callback once subscribers exist.
    /// </summary>
    private void OnDShowNewFrameFunction()
    {
      if (eventTable["DShowNewFrame"] != null)
        ((EventHandler)eventTable["DShowNewFrame"])(this, new EventArgs());
    }

    /// <summary>
    /// Same pattern as DShowNewFrame, keyed "DShowEvent".
    /// </summary>
    public event EventHandler DShowEvent
    {
      add
      {
        eventTable["DShowEvent"] = (EventHandler)eventTable["DShowEvent"] + value;
        if (eventTable["DShowEvent"] == null)
          TImageEnViewContainer.TImageEnViewSetOnDShowEvent(hview, null);
        else
          TImageEnViewContainer.TImageEnViewSetOnDShowEvent(hview, onDShowEventCallBack);
      }
      remove
      {
        eventTable["DShowEvent"] = (EventHandler)eventTable["DShowEvent"] - value;
        if (eventTable["DShowEvent"] == null)
          TImageEnViewContainer.TImageEnViewSetOnDShowEvent(hview, null);
        else
          TImageEnViewContainer.TImageEnViewSetOnDShowEvent(hview, onDShowEventCallBack);
      }
    }
    /// <summary>
    /// Raised from the native callback with an empty EventArgs.
    /// </summary>
    private void OnDShowEventFunction()
    {
      if (eventTable["DShowEvent"] != null)
        ((EventHandler)eventTable["DShowEvent"])(this, new EventArgs());
    }

    /// <summary>
    /// Shared get/set native function: false with a 0 filler reads, true writes the value.
    /// </summary>
    public int LayersRotateStep
    {
      get { return TImageEnViewContainer.TImageEnViewLayersRotateStep(hview, false, 0); }
      set { TImageEnViewContainer.TImageEnViewLayersRotateStep(hview, true, value); }
    }

    /// <summary>
    /// Both coordinates go in one call, unlike the separate ViewX and ViewY setters.
    /// </summary>
    public void SetViewXYSmooth(int x, int y)
    {
      TImageEnViewContainer.TImageEnViewSetViewXYSmooth(hview, x, y);
    }

    /// <summary>
    /// Same get/set native-function pattern as LayersRotateStep.
    /// </summary>
    public int SmoothScrollValue
    {
      get { return TImageEnViewContainer.TImageEnViewSmoothScrollValue(hview, false, 0); }
      set { TImageEnViewContainer.TImageEnViewSmoothScrollValue(hview, true, value); }
    }

    /// <summary>
    /// Same get/set pattern with a bool value; false is the filler when reading.
    /// </summary>
    public bool LayersRotationAntialias
    {
      get { return TImageEnViewContainer.TImageEnViewLayersRotationAntialias(hview, false, false); }
      set { TImageEnViewContainer.TImageEnViewLayersRotationAntialias(hview, true, value); }
    }

    /// <summary>
    /// Vector-side get/set function, same argument order as the layer ones.
    /// </summary>
    public bool ObjectsEnableFastDrawing
    {
      get { return TImageEnViewContainer.TImageEnVectObjEnableFastDrawing(hview, false, false); }
      set { TImageEnViewContainer.TImageEnVectObjEnableFastDrawing(hview, true, value); }
    }

    /// <summary>
    /// Same get/set pattern with a bool value.
    /// </summary>
    public bool LayersSelectConstrains
    {
      get { return TImageEnViewContainer.TImageEnViewLayersSelectConstrains(hview, false, false); }
      set { TImageEnViewContainer.TImageEnViewLayersSelectConstrains(hview, true, value); }
    }

    /// <summary>
    /// Same get/set pattern with an int value.
    /// </summary>
    public int SelectionGridSize
    {
      get { return TImageEnViewContainer.TImageEnViewSelectionGridSize(hview, false, 0); }
      set { TImageEnViewContainer.TImageEnViewSelectionGridSize(hview, true, value); }
    }

    /// <summary>
    /// Takes an IERGB directly, unlike SetSelectionColors, which converts System.Drawing colors
    /// itself.
    /// </summary>
    public void SetSelectionMarkOuterStyle(int alpha, IERGB color)
    {
      TImageEnViewContainer.TImageEnViewSetSelectionMarkOuterStyle(hview, alpha, color);
    }

    public void SaveState(string filename)
    {
      // The file-name overload uses the first native save function; the stream overload uses the
      // second.
      TImageEnViewContainer.TImageEnViewSaveState1(hview, filename);
    }
    public void SaveState(Stream stream)
    {
      // Same wrap, call and dispose order as SaveSelection(Stream).
      TIEXStream strm = new TIEXStream(stream);
      TImageEnViewContainer.TImageEnViewSaveState2(hview, strm.delphistream);
      strm.Dispose();
    }
    public void LoadState(string filename)
    {
      // The file-name overload uses the first native load function.
      TImageEnViewContainer.TImageEnViewLoadState1(hview, filename);
    }
    public void LoadState(Stream stream)
    {
      // Same wrap, call and dispose order as LoadSelection, but no result is returned.
      TIEXStream strm = new TIEXStream(stream);
      TImageEnViewContainer.TImageEnViewLoadState2(hview, strm.delphistream);
      strm.Dispose();
    }

    public void SetLayersBoxStyle(IEPenStyles penStyle, IEPenModes penMode, int penWidth, IERGB penColor)
    {
      // Enums are cast to int; width and color go through unchanged.
      TImageEnViewContainer.TImageEnViewSetLayersBoxStyle(hview, (int)penStyle, (int)penMode, penWidth, penColor);
    }

    public void SetLayersGripStyle(IERGB gripColor1, IERGB gripColor2, IEBrushStyles gripBrushStyle, int gripSize, IEGripShape gripShape)
    {
      // Both enums are cast to int; colors and size go through unchanged.
      TImageEnViewContainer.TImageEnViewSetLayersGripStyle(hview, gripColor1, gripColor2, (int)gripBrushStyle, gripSize, (int)gripShape);
    }

    /// <summary>
    /// Implicit ordinals Disabled 0, ALTKey 1, Always 2 and AlwaysOnCornerGrip 3.
    /// </summary>
    public enum LayersResizeAspectRatioType
    {
      Disabled, ALTKey, Always, AlwaysOnCornerGrip
    }
    public LayersResizeAspectRatioType LayersResizeAspectRatio
    {
      // Cast round-trip through the shared get/set native function.
      get { return (LayersResizeAspectRatioType)TImageEnViewContainer.TImageEnViewLayersResizeAspectRatio(hview, false, 0); }
      set { TImageEnViewContainer.TImageEnViewLayersResizeAspectRatio(hview, true, (int)value); }
    }

    public void ResetState()
    {
      // Single native call taking only the view handle.
      TImageEnViewContainer.TImageEnViewResetState(hview);
    }

    public int ObjectMaxMovingDistance
    {
      // Vector-side get/set with an int value; 0 is the filler when reading.
      get { return TImageEnViewContainer.TImageEnVectMaxMovingDistance(hview, false, 0); }
      set { TImageEnViewContainer.TImageEnVectMaxMovingDistance(hview, true, value); }
    }

    /// <summary>
    /// Implicit ordinals Left 0, Center 1 and Right 2.
    /// </summary>
    public enum HAlign
    {
      Left, Center, Right
    }
    public HAlign ImageHorizAlignment
    {
      // Cast round-trip through the shared get/set native function.
      get { return (HAlign)TImageEnViewContainer.TImageEnViewImageHorizAlignment(hview, false, 0); }
      set { TImageEnViewContainer.TImageEnViewImageHorizAlignment(hview, true, (int)value); }
    }

    /// <summary>
    /// Implicit ordinals Top 0, Center 1 and Bottom 2.
    /// </summary>
    public enum VAlign
    {
      Top, Center, Bottom
    }
    public VAlign ImageVerticalAlignment
    {
      get { return (VAlign)TImageEnViewContainer.TImageEnViewImageVertAlignment(hview, false, 0); }
      set { TImageEnViewContainer.TImageEnViewImageVertAlignment(hview, true, (int)value); }
    }

    [Browsable(false)]
    public CropToolInteraction CropToolInteraction
    {
      // Returns the wrapper built in the constructor, not a new one.
      get { return cropToolInteraction; }
    }

    public IELayerOptions LayerOptions
    {
      // A new IELayerOptions wrapper over hview is built on every read, so two reads give two
      // different objects.
      get { return new IELayerOptions(hview); }
    }

    public IEMouseInteract MouseInteract
    {
      // A new wrapper is built on every read, like LayerOptions.
      get { return new IEMouseInteract(hview); }
    }

    /// <summary>
    /// Implicit ordinals None 0, PixelGrid 1 and GuideLines 2.
    /// </summary>
    public enum GridKind
    {
      None, PixelGrid, GuideLines
    }
    public GridKind DisplayGridKind
    {
      // Separate native function from the boolean DisplayGrid property.
      get { return (GridKind)TImageEnViewContainer.TImageEnViewDisplayGridKind(hview, false, 0); }
      set { TImageEnViewContainer.TImageEnViewDisplayGridKind(hview, true, (int)value); }
    }

    public int DisplayGridLyr
    {
      // Plain int through the shared get/set function.
      get { return TImageEnViewContainer.TImageEnViewDisplayGridLyr(hview, false, 0); }
      set { TImageEnViewContainer.TImageEnViewDisplayGridLyr(hview, true, value); }
    }

    public int DelayTimer
    {
      // Plain int through the shared get/set function.
      get { return TImageEnViewContainer.TImageEnViewDelayTimer(hview, false, 0); }
      set { TImageEnViewContainer.TImageEnViewDelayTimer(hview, true, value); }
    }

    public int ExtentX
    {
      // Read-only; there is no setter.
      get { return TImageEnViewContainer.TImageEnViewExtentX(hview); }
    }

    public int ExtentY
    {
      get { return TImageEnViewContainer.TImageEnViewExtentY(hview); }
    }

    public int OffsetX
    {
      // Read-only; OffsetY below is the vertical counterpart.
      get { return TImageEnViewContainer.TImageEnViewOffsetX(hview); }
    }

    public int OffsetY
    {
      get { return TImageEnViewContainer.TImageEnViewOffsetY(hview); }
    }

    public bool ShowHorizontalRuler
    {
      // Shared ruler function: index 0 is the horizontal ruler and index 1 the vertical one; false
      // with a false filler reads.
      get { return TImageEnViewContainer.TImageEnViewShowRulers(hview, false, 0, false); }
      set { TImageEnViewContainer.TImageEnViewShowRulers(hview, true, 0, value); }
    }

    public bool ShowVerticalRuler
    {
      // Index 1 on the same ruler function.
      get { return TImageEnViewContainer.TImageEnViewShowRulers(hview, false, 1, false); }
      set { TImageEnViewContainer.TImageEnViewShowRulers(hview, true, 1, value); }
    }

    public IEViewRulerParams RulerParams
    {
      // Each read wraps a fresh value returned by the native side in a new IEViewRulerParams.
      get { return new IEViewRulerParams(TImageEnViewContainer.TImageEnViewRulerParams(hview)); }
    }

    public IESelectionOptions SelectionOptions
    {
      // A new wrapper over hview is built on every read.
      get { return new IESelectionOptions(hview); }
    }

    /// <summary>
    /// Closes the active layer editor, optionally keeping the changes made.
    /// </summary>
    public void LayersCancelEditor(bool saveChanges = true)
    {
      // saveChanges defaults to true and is passed unchanged.
      TImageEnViewContainer.TImageEnViewLayersCancelEditor(hview, saveChanges);
    }

    public int LayersCaching
    {
      // Plain int through the shared get/set function.
      get { return TImageEnViewContainer.TImageEnViewLayersCaching(hview, false, 0); }
      set { TImageEnViewContainer.TImageEnViewLayersCaching(hview, true, value); }
    }

    public bool LayersCropped
    {
      // Bool through the shared get/set function.
      get { return TImageEnViewContainer.TImageEnViewLayersCropped(hview, false, false); }
      set { TImageEnViewContainer.TImageEnViewLayersCropped(hview, true, value); }
    }

    /// <summary>
    /// Implicit ordinals Fast 0, Delayed 1 and Normal 2.
    /// </summary>
    public enum IEFastDrawing
    {
      Fast, Delayed, Normal
    }
    public IEFastDrawing LayersFastDrawing
    {
      get { return (IEFastDrawing)TImageEnViewContainer.TImageEnViewLayersFastDrawing(hview, false, 0); }
      set { TImageEnViewContainer.TImageEnViewLayersFastDrawing(hview, true, (int)value); }
    }

    public bool LayersRotationUseFilterOnPreview
    {
      // Bool through the shared get/set function.
      get { return TImageEnViewContainer.TImageEnViewLayersRotationUseFilterOnPreview(hview, false, false); }
      set { TImageEnViewContainer.TImageEnViewLayersRotationUseFilterOnPreview(hview, true, value); }
    }

    /// <summary>
    /// Implicit ordinals None 0, AlphaBlend 1, Grid 2 and Add 3.
    /// </summary>
    public enum IESoftCropMode
    {
      None, AlphaBlend, Grid, Add
    }
    public IESoftCropMode SoftCrop
    {
      get { return (IESoftCropMode)TImageEnViewContainer.TImageEnViewSoftCrop(hview, false, 0); }
      set { TImageEnViewContainer.TImageEnViewSoftCrop(hview, true, (int)value); }
    }

    public int SoftCropValue
    {
      // Plain int through the shared get/set function.
      get { return TImageEnViewContainer.TImageEnViewSoftCropValue(hview, false, 0); }
      set { TImageEnViewContainer.TImageEnViewSoftCropValue(hview, true, value); }
    }

    public void SetZoomSmooth(double zoom, int zoomX = -1, int zoomY = -1)
    {
      // The -1 defaults for zoomX and zoomY are passed unchanged; this wrapper gives them no
      // special meaning.
      TImageEnViewContainer.TImageEnViewSetZoomSmooth(hview, zoom, zoomX, zoomY);
    }

    /// <summary>
    /// Members take implicit values from 0 across all these lines in order, so CropCreating is 0
    /// and PaintStart is 6; the native event number is cast straight to them.
    /// </summary>
    public enum IEUserInteractionEvent
    {
      CropCreating, CropSizing, CropMoving, CropRotating, CropEnacted, CropCanceled,
      PaintStart, Painting, PaintEnd, PaintCanceled,
      CloneStart, Cloning, CloneEnd, CloneCanceled,
      RetouchStart, Retouching, RetouchEnd, RetouchCanceled,
      RotateStart, Rotating, RotateEnd, Flipped, RotateCanceled,
      LayerCreateStart, LayerCreating, LayerCreateEnacted, LayerCreateCanceled,
      LayerPointsStart, LayerPointAdded, LayerPointMoving, LayerPointRemoved, LayerPointsCreated, LayerPointsEdited, LayerPointsCanceled,
      MeasuringLength, MeasuringArea,
      ColorFill, AlphaFill, ColorPickerHover, ColorPickerClick,
      PDFAction, PDFDocChanged, PDFFormChanged, PDFClickedLink
    }

    public class UserInteractionEventArgs : EventArgs
    {
      public IEUserInteractionEvent Event;
      /// <summary>
      /// Native extra information, kept as a raw int.
      /// </summary>
      public int Info;

      public UserInteractionEventArgs(int event_, int info_)
      {
        // Cast without a range check; a number past the last member gives an unnamed enum value.
        Event = (IEUserInteractionEvent)event_;
        Info = info_;
      }
    }

    /// <summary>
    /// Reads the "UserInteraction" key, which the event just below fills.
    /// </summary>
    private void OnUserInteractionFunction(int Event, int Info)
    {
      if (eventTable["UserInteraction"] != null)
        ((EventHandler)eventTable["UserInteraction"])(this, new UserInteractionEventArgs(Event, Info));
    }

    /// <summary>
    /// Handlers cast e to UserInteractionEventArgs to read the event kind and info.
    /// </summary>
    public event EventHandler UserInteraction
    {
      add
      {
        eventTable["UserInteraction"] = (EventHandler)eventTable["UserInteraction"] + value;
        if (eventTable["UserInteraction"] == null)
          TImageEnViewContainer.TImageEnViewSetOnUserInteraction(hview, null);
        else
          TImageEnViewContainer.TImageEnViewSetOnUserInteraction(hview, onUserInteractionCallBack);
      }
      remove
      {
        eventTable["UserInteraction"] = (EventHandler)eventTable["UserInteraction"] - value;
        if (eventTable["UserInteraction"] == null)
          TImageEnViewContainer.TImageEnViewSetOnUserInteraction(hview, null);
        else
          TImageEnViewContainer.TImageEnViewSetOnUserInteraction(hview, onUserInteractionCallBack);
      }
    }

    /// <summary>
    /// Occurs when the image changes.
    /// </summary>
    public event EventHandler ImageChange
    {
      // Same add/attach pattern as Progress, keyed "ImageChange", which OnImageChangeFunction
      // reads.
      add
      {
        eventTable["ImageChange"] = (EventHandler)eventTable["ImageChange"] + value;
        if (eventTable["ImageChange"] == null)
          TImageEnViewContainer.TImageEnViewSetOnImageChange(hview, null);
        else
          TImageEnViewContainer.TImageEnViewSetOnImageChange(hview, onImageChangeCallBack);
      }
      remove
      {
        eventTable["ImageChange"] = (EventHandler)eventTable["ImageChange"] - value;
        if (eventTable["ImageChange"] == null)
          TImageEnViewContainer.TImageEnViewSetOnImageChange(hview, null);
        else
          TImageEnViewContainer.TImageEnViewSetOnImageChange(hview, onImageChangeCallBack);
      }
    }

    /// <summary>
    /// Change layer selection event.
    /// </summary>
    public event EventHandler LayerSelectionChange
    {
      // Same add/attach pattern, keyed "LayerSelectionChange", which
      // OnLayerSelectionChangeFunction reads.
      add
      {
        eventTable["LayerSelectionChange"] = (EventHandler)eventTable["LayerSelectionChange"] + value;
        if (eventTable["LayerSelectionChange"] == null)
          TImageEnViewContainer.TImageEnViewSetOnLayerSelectionChange(hview, null);
        else
          TImageEnViewContainer.TImageEnViewSetOnLayerSelectionChange(hview, onLayerSelectionChangeCallBack);
      }
      remove
      {
        eventTable["LayerSelectionChange"] = (EventHandler)eventTable["LayerSelectionChange"] - value;
        if (eventTable["LayerSelectionChange"] == null)
          TImageEnViewContainer.TImageEnViewSetOnLayerSelectionChange(hview, null);
        else
          TImageEnViewContainer.TImageEnViewSetOnLayerSelectionChange(hview, onLayerSelectionChangeCallBack);
      }
    }

    #endregion

  }

}
