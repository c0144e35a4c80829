// Stand-in for PowerPoint's object model (Office command bars and shared enums): plain in-memory
// classes with only the members the add-in and the stand-in host use.
using System;
using System.Collections.Generic;

namespace Microsoft.Office.Core
{
    public enum MsoTriState
    {
        msoFalse = 0,
        msoTrue = -1
    }

    public enum MsoButtonState
    {
        msoButtonUp = 0,
        msoButtonDown = -1
    }

    public enum MsoBarPosition
    {
        msoBarLeft = 0,
        msoBarTop = 1,
        msoBarRight = 2,
        msoBarBottom = 3,
        msoBarFloating = 4
    }

    public enum MsoControlType
    {
        msoControlButton = 1
    }

    public enum MsoShapeType
    {
        msoPlaceholder = 14,
        msoTextBox = 17
    }

    public enum MsoTextOrientation
    {
        msoTextOrientationHorizontal = 1
    }

    public delegate void _CommandBarButtonEvents_ClickEventHandler(CommandBarButton Ctrl, ref bool CancelDefault);

    /// <summary>
    /// The application's tool bars; Changed tells the host window to show them anew.
    /// </summary>
    public class CommandBars : List<CommandBar>
    {
        public event EventHandler Changed;

        /// <summary>
        /// Position, MenuBar and Temporary are ignored, and the bar is always appended at the end.
        /// In Office, Position places the bar and Temporary makes it go away when the application
        /// closes.
        /// </summary>
        public CommandBar Add(object Name, object Position, object MenuBar, object Temporary)
        {
            CommandBar bar = new CommandBar(this, (string)Name);
            base.Add(bar);
            OnChanged();
            return bar;
        }

        internal void OnChanged()
        {
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }
    }

    public class CommandBar
    {
        private readonly CommandBars bars;
        private bool visible;

        internal CommandBar(CommandBars bars, string name)
        {
            this.bars = bars;
            Name = name;
            Controls = new CommandBarControls(bars);
        }

        public string Name { get; private set; }

        public CommandBarControls Controls { get; private set; }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; bars.OnChanged(); }
        }

        public void Delete()
        {
            bars.Remove(this);
            bars.OnChanged();
        }
    }

    public class CommandBarControls : List<CommandBarControl>
    {
        private readonly CommandBars bars;

        internal CommandBarControls(CommandBars bars)
        {
            this.bars = bars;
        }

        /// <summary>
        /// Every call gives a CommandBarButton, and Type, Id, Parameter, Before and Temporary are
        /// all ignored. In Office, Type chooses the kind of control and Before sets its position
        /// among the bar's controls.
        /// </summary>
        public CommandBarControl Add(object Type, object Id, object Parameter, object Before, object Temporary)
        {
            CommandBarButton button = new CommandBarButton(bars, this);
            base.Add(button);
            bars.OnChanged();
            return button;
        }
    }

    public class CommandBarControl
    {
        internal readonly CommandBars bars;
        private readonly CommandBarControls controls;
        private string caption = "";

        internal CommandBarControl(CommandBars bars, CommandBarControls controls)
        {
            this.bars = bars;
            this.controls = controls;
        }

        public string Caption
        {
            get { return caption; }
            set { caption = value; bars.OnChanged(); }
        }

        public string TooltipText { get; set; }

        public void Delete(object Temporary)
        {
            controls.Remove(this);
            bars.OnChanged();
        }
    }

    public class CommandBarButton : CommandBarControl
    {
        private MsoButtonState state;

        internal CommandBarButton(CommandBars bars, CommandBarControls controls) : base(bars, controls)
        {
        }

        public event _CommandBarButtonEvents_ClickEventHandler Click;

        public MsoButtonState State
        {
            get { return state; }
            set { state = value; bars.OnChanged(); }
        }

        /// <summary>
        /// What a click on the button in the host window does.
        /// </summary>
        public void Execute()
        {
            bool cancel = false;
            if (Click != null)
                Click(this, ref cancel);
        }
    }
}
