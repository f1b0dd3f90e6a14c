using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Markup;
#pragma warning disable 1591
namespace BrilaDex.GUI.Views
{
	public partial class mFeedRate4ControlHeaderView : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector
	{
		internal System.Windows.Controls.Grid FeedHeader;
		internal System.Windows.Controls.Primitives.ToggleButton FeedHeaderMode;
		internal System.Windows.Controls.Primitives.ToggleButton BtnFrMinus;
		internal System.Windows.Controls.TextBox TbFrCurPercent;
		internal System.Windows.Controls.Primitives.ToggleButton BtnFrPlus;
		internal System.Windows.Controls.ContentControl FrSmallPlus;

		bool _contentLoaded;

		public mFeedRate4ControlHeaderView()
		{
			InitializeComponent();
		}

		[System.Diagnostics.DebuggerNonUserCode()]
		[System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
		public void InitializeComponent()
		{
			if (_contentLoaded)
			{
				return;
			}
			_contentLoaded = true;
			System.Uri resourceLocator = new System.Uri("/BrilaDex.GUI;component/views/mfeedrate4controlheaderview.xaml", System.UriKind.Relative);
			
			#line 1 "..\..\..\views\mFeedRate4ControlHeaderView.xaml"
			System.Windows.Application.LoadComponent(this, resourceLocator);
			
			#line default
			#line hidden
		}

		[System.Diagnostics.DebuggerNonUserCode()]
		[System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
		{
			switch (connectionId)
			{
			case 1:
			this.FeedHeader = ((System.Windows.Controls.Grid)(target));
			return;
			case 2:
			this.FeedHeaderMode = ((System.Windows.Controls.Primitives.ToggleButton)(target));
			return;
			case 3:
			this.BtnFrMinus = ((System.Windows.Controls.Primitives.ToggleButton)(target));
			return;
			case 4:
			this.TbFrCurPercent = ((System.Windows.Controls.TextBox)(target));
			return;
			case 5:
			this.BtnFrPlus = ((System.Windows.Controls.Primitives.ToggleButton)(target));
			return;
			case 6:
			this.FrSmallPlus = ((System.Windows.Controls.ContentControl)(target));
			return;
			}
			this._contentLoaded = true;
		}
	}
}

namespace BrilaDex.GUI.Views
{

	public partial class mFeedRate4ControlView : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector
	{
		internal System.Windows.Controls.Grid FeedStandardButtons;
		internal System.Windows.Controls.Primitives.ToggleButton BtnFrMin;
		internal System.Windows.Controls.Primitives.ToggleButton BtnFrNormal;
		internal System.Windows.Controls.Primitives.ToggleButton BtnFrMax;
		internal System.Windows.Controls.Grid FeedOverrideControls;
		internal System.Windows.Controls.Primitives.ToggleButton BtnFrMinus;
		internal System.Windows.Controls.Slider SldFeedRate;
		internal System.Windows.Controls.Primitives.ToggleButton BtnFrPlus;
		internal System.Windows.Controls.ContentControl FrSmallPlus;
		internal System.Windows.Controls.Primitives.ToggleButton BtnSyncFroSro;
		internal System.Windows.Controls.Grid FeedValues;
		internal System.Windows.Controls.TextBox TbFrCurPercent;
		internal System.Windows.Controls.TextBox TbFrCurMinute;
		internal System.Windows.Controls.TextBox TbFrFromGcode;

		bool _contentLoaded;

		public mFeedRate4ControlView()
		{
			InitializeComponent();
		}

		[System.Diagnostics.DebuggerNonUserCode()]
		[System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
		public void InitializeComponent()
		{
			if (_contentLoaded)
			{
				return;
			}
			_contentLoaded = true;
			System.Uri resourceLocator = new System.Uri("/BrilaDex.GUI;component/views/mfeedrate4controlview.xaml", System.UriKind.Relative);
			
			#line 1 "..\..\..\views\mFeedRate4ControlView.xaml"
			System.Windows.Application.LoadComponent(this, resourceLocator);
			
			#line default
			#line hidden
		}

		[System.Diagnostics.DebuggerNonUserCode()]
		[System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
		{
			switch (connectionId)
			{
			case 1:
			this.FeedStandardButtons = ((System.Windows.Controls.Grid)(target));
			return;
			case 2:
			this.BtnFrMin = ((System.Windows.Controls.Primitives.ToggleButton)(target));
			return;
			case 3:
			this.BtnFrNormal = ((System.Windows.Controls.Primitives.ToggleButton)(target));
			return;
			case 4:
			this.BtnFrMax = ((System.Windows.Controls.Primitives.ToggleButton)(target));
			return;
			case 5:
			this.FeedOverrideControls = ((System.Windows.Controls.Grid)(target));
			return;
			case 6:
			this.BtnFrMinus = ((System.Windows.Controls.Primitives.ToggleButton)(target));
			return;
			case 7:
			this.SldFeedRate = ((System.Windows.Controls.Slider)(target));
			return;
			case 8:
			this.BtnFrPlus = ((System.Windows.Controls.Primitives.ToggleButton)(target));
			return;
			case 9:
			this.FrSmallPlus = ((System.Windows.Controls.ContentControl)(target));
			return;
			case 10:
			this.BtnSyncFroSro = ((System.Windows.Controls.Primitives.ToggleButton)(target));
			return;
			case 11:
			this.FeedValues = ((System.Windows.Controls.Grid)(target));
			return;
			case 12:
			this.TbFrCurPercent = ((System.Windows.Controls.TextBox)(target));
			return;
			case 13:
			this.TbFrCurMinute = ((System.Windows.Controls.TextBox)(target));
			return;
			case 14:
			this.TbFrFromGcode = ((System.Windows.Controls.TextBox)(target));
			return;
			}
			this._contentLoaded = true;
		}
	}
}

namespace BrilaDex.GUI.Views
{

	public partial class mGCode4ExpanderControlView : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector
	{
		internal System.Windows.Controls.ListBox LbGCodeList;
		internal System.Windows.Controls.ContentControl NavButtonsGroup;
		internal System.Windows.Controls.AutoCompleteBox TbGCodeToEnter;
		internal System.Windows.Controls.Button BtnEnterGCode;
		internal System.Windows.Controls.TextBox TbGCodeFileName;
		internal System.Windows.Controls.Button BtnGCodeLoad;
		internal System.Windows.Controls.Button BtnGCodeLoadRecentSquare;
		internal System.Windows.Controls.Button BtnGCodeEditSquare;
		internal System.Windows.Controls.Primitives.ToggleButton BtnGCodeCloseSquare;
		internal System.Windows.Controls.TextBox TbGCodeCurLine;
		internal System.Windows.Controls.Button BtnGCodeLoadRecent;
		internal System.Windows.Controls.Button BtnGCodeEdit;
		internal System.Windows.Controls.Primitives.ToggleButton BtnGCodeClose;
		internal System.Windows.Controls.Button BtnGCodeGoToLine;
		internal System.Windows.Controls.TextBox TbNextLine;
		internal System.Windows.Controls.Button BtnGCodeSetLineToExecute;
		internal System.Windows.Controls.TextBox TbNextLineToExecute;
		internal System.Windows.Controls.Primitives.ToggleButton BtnGCodeExecuteLine;
		internal System.Windows.Controls.Primitives.ToggleButton BtnGCodeReverseRun;

		bool _contentLoaded;

		public mGCode4ExpanderControlView()
		{
			InitializeComponent();
		}

		[System.Diagnostics.DebuggerNonUserCode()]
		[System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
		public void InitializeComponent()
		{
			if (_contentLoaded)
			{
				return;
			}
			_contentLoaded = true;
			System.Uri resourceLocator = new System.Uri("/BrilaDex.GUI;component/views/mgcode4expandercontrolview.xaml", System.UriKind.Relative);
			
			#line 1 "..\..\..\views\mgcode4expandercontrolview.xaml"
			System.Windows.Application.LoadComponent(this, resourceLocator);
			
			#line default
			#line hidden
		}

		[System.Diagnostics.DebuggerNonUserCode()]
		[System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        internal System.Delegate _CreateDelegate(System.Type delegateType, string handler)
        {
			return System.Delegate.CreateDelegate(delegateType, this, handler);
		}
        
        [System.Diagnostics.DebuggerNonUserCode()]
		[System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
		{
			switch (connectionId)
			{
			case 1:
			this.LbGCodeList = ((System.Windows.Controls.ListBox)(target));
			return;
			case 2:
			this.NavButtonsGroup = ((System.Windows.Controls.ContentControl)(target));
			return;
			case 3:
			this.TbGCodeToEnter = ((System.Windows.Controls.AutoCompleteBox)(target));
			return;
			case 4:
			this.BtnEnterGCode = ((System.Windows.Controls.Button)(target));
			return;
			case 5:
			this.TbGCodeFileName = ((System.Windows.Controls.TextBox)(target));
			return;
			case 6:
			this.BtnGCodeLoad = ((System.Windows.Controls.Button)(target));
			return;
			case 7:
			this.BtnGCodeLoadRecentSquare = ((System.Windows.Controls.Button)(target));
			return;
			case 8:
			this.BtnGCodeEditSquare = ((System.Windows.Controls.Button)(target));
			return;
			case 9:
			this.BtnGCodeCloseSquare = ((System.Windows.Controls.Primitives.ToggleButton)(target));
			return;
			case 10:
			this.TbGCodeCurLine = ((System.Windows.Controls.TextBox)(target));
			return;
			case 11:
			this.BtnGCodeLoadRecent = ((System.Windows.Controls.Button)(target));
			return;
			case 12:
			this.BtnGCodeEdit = ((System.Windows.Controls.Button)(target));
			return;
			case 13:
			this.BtnGCodeClose = ((System.Windows.Controls.Primitives.ToggleButton)(target));
			return;
			case 14:
			this.BtnGCodeGoToLine = ((System.Windows.Controls.Button)(target));
			return;
			case 15:
			this.TbNextLine = ((System.Windows.Controls.TextBox)(target));
			return;
			case 16:
			this.BtnGCodeSetLineToExecute = ((System.Windows.Controls.Button)(target));
			return;
			case 17:
			this.TbNextLineToExecute = ((System.Windows.Controls.TextBox)(target));
			return;
			case 18:
			this.BtnGCodeExecuteLine = ((System.Windows.Controls.Primitives.ToggleButton)(target));
			return;
			case 19:
			this.BtnGCodeReverseRun = ((System.Windows.Controls.Primitives.ToggleButton)(target));
			return;
			}
			this._contentLoaded = true;
		}
	}
}
