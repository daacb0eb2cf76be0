// Plain stand-in for Office's command bars (Microsoft.Office.Core): Word can't run here.
// ShowPopup prints the bar as a tree to standard output; the host picks an item with Execute.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Office.Core
{
    public enum RibbonControlSize { RibbonControlSizeRegular, RibbonControlSizeLarge }
    public enum MsoBarPosition { msoBarLeft, msoBarTop, msoBarRight, msoBarBottom, msoBarFloating, msoBarPopup }
    public enum MsoTriState { msoTrue = -1, msoFalse = 0 }
    public enum MsoControlType { msoControlButton = 1, msoControlPopup = 10 }
    public enum MsoButtonStyle { msoButtonAutomatic = 0, msoButtonIcon = 1, msoButtonCaption = 2, msoButtonIconAndCaption = 3 }
    public enum MsoScaleFrom { msoScaleFromTopLeft, msoScaleFromMiddle, msoScaleFromBottomRight }

    public delegate void _CommandBarButtonEvents_ClickEventHandler(CommandBarButton Ctrl, ref bool CancelDefault);

    public class CommandBars : IEnumerable<CommandBar>
    {
        private readonly List<CommandBar> bars = new List<CommandBar> { new CommandBar("Table Cells") };

        public CommandBar this[string name] => bars.First(bar => bar.Name == name);

        /// <summary>For the host: the control found by "BAR/CAPTION/...", as the user points at it.</summary>
        public CommandBarControl ControlAt(string path)
        {
            string[] captions = path.Split('/');
            CommandBarControl ctrl = null;
            var controls = this[captions[0]].Controls;
            foreach (string caption in captions.Skip(1))
            {
                ctrl = controls.First(c => c.Caption == caption);
                controls = (ctrl as CommandBarPopup)?.Controls;
            }
            return ctrl;
        }

        /// <summary>
        /// Only the name is used in this stub. Office also applies Position, MenuBar and Temporary
        /// to the new bar.
        /// </summary>
        public CommandBar Add(object Name, object Position, object MenuBar, object Temporary)
        {
            var bar = new CommandBar((string)Name);
            bars.Add(bar);
            return bar;
        }

        public IEnumerator<CommandBar> GetEnumerator() => bars.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class CommandBar
    {
        public CommandBar(string name) { Name = name; }
        public string Name { get; }
        public CommandBarControls Controls { get; } = new CommandBarControls();

        /// <summary>
        /// x and y are ignored in this stub, while Office shows the popup at that point on screen.
        /// </summary>
        public void ShowPopup(object x, object y)
        {
            Console.WriteLine(Name);
            Controls.Print("  ");
        }
    }

    public class CommandBarControls : IEnumerable<CommandBarControl>
    {
        internal readonly List<CommandBarControl> Items = new List<CommandBarControl>();

        /// <summary>
        /// Any type other than a popup gives a button here, and Id, Parameter and Temporary are
        /// ignored. Office builds the given type, or a built-in control from Id.
        /// </summary>
        public CommandBarControl Add(object Type, object Id, object Parameter, object Before, object Temporary)
        {
            CommandBarControl ctrl = (MsoControlType)Type == MsoControlType.msoControlPopup
                ? (CommandBarControl)new CommandBarPopup() : new CommandBarButton();
            ctrl.Parent = this;
            Items.Insert(Before is int index ? index - 1 : Items.Count, ctrl);
            return ctrl;
        }

        internal void Print(string indent)
        {
            foreach (var ctrl in Items)
            {
                Console.WriteLine(indent + ctrl.Caption);
                (ctrl as CommandBarPopup)?.Controls.Print(indent + "  ");
            }
        }

        public IEnumerator<CommandBarControl> GetEnumerator() => Items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class CommandBarControl
    {
        internal CommandBarControls Parent;
        public string Tag { get; set; } = "";
        public string Caption { get; set; } = "";
        public bool BeginGroup { get; set; }
        public void Delete() => Parent.Items.Remove(this);
        public virtual void Execute() { }
    }

    public class CommandBarPopup : CommandBarControl
    {
        public CommandBarControls Controls { get; } = new CommandBarControls();
    }

    public class CommandBarButton : CommandBarControl
    {
        public MsoButtonStyle Style { get; set; }
        public bool BuiltInFace { get; set; }
        public int FaceId { get; set; }
        public event _CommandBarButtonEvents_ClickEventHandler Click;

        public override void Execute()
        {
            bool cancelDefault = false;
            Click?.Invoke(this, ref cancelDefault);
        }
    }
}
