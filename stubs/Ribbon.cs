// Plain stand-in for the VSTO ribbon (Microsoft.Office.Tools.Ribbon): Word can't run here.
// The Perform* methods let the host raise Load, Click, SelectionChanged and TextChanged.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Core;

namespace Microsoft.Office.Tools.Ribbon
{
    public delegate void RibbonControlEventHandler(object sender, RibbonControlEventArgs e);
    public delegate void RibbonUIEventHandler(object sender, RibbonUIEventArgs e);

    public class RibbonControlEventArgs : EventArgs
    {
        public RibbonControlEventArgs(RibbonControl control) { Control = control; }
        public RibbonControl Control { get; }
    }

    public class RibbonUIEventArgs : EventArgs { }

    public class RibbonFactory
    {
        public RibbonTab CreateRibbonTab() => new RibbonTab();
        public RibbonGroup CreateRibbonGroup() => new RibbonGroup();
        public RibbonButton CreateRibbonButton() => new RibbonButton();
        public RibbonDropDown CreateRibbonDropDown() => new RibbonDropDown();
        public RibbonDropDownItem CreateRibbonDropDownItem() => new RibbonDropDownItem();
        public RibbonEditBox CreateRibbonEditBox() => new RibbonEditBox();
    }

    public class RibbonComponent : IDisposable
    {
        public string Name { get; set; }
        public string Label { get; set; }
        /// <summary>
        /// Layout calls do nothing in this stub, while VSTO suspends and resumes the component's
        /// layout logic.
        /// </summary>
        public void SuspendLayout() { }
        public void ResumeLayout(bool performLayout) { }
        public void PerformLayout() { }
        public void Dispose() { Dispose(true); }
        protected virtual void Dispose(bool disposing) { }
    }

    public class RibbonControl : RibbonComponent
    {
        public string Id => Name;
        public bool Enabled { get; set; } = true;
        public bool ShowLabel { get; set; } = true;
        public bool ShowImage { get; set; }
        public RibbonControlSize ControlSize { get; set; }
        public string OfficeImageId { get; set; }
    }

    public class RibbonTab : RibbonComponent
    {
        public List<RibbonGroup> Groups { get; } = new List<RibbonGroup>();
    }

    public class RibbonGroup : RibbonComponent
    {
        public List<RibbonControl> Items { get; } = new List<RibbonControl>();
    }

    public class RibbonButton : RibbonControl
    {
        public event RibbonControlEventHandler Click;
        public void PerformClick() => Click?.Invoke(this, new RibbonControlEventArgs(this));
    }

    public class RibbonDropDownItem : RibbonComponent { }

    public class RibbonDropDown : RibbonControl
    {
        public List<RibbonDropDownItem> Items { get; } = new List<RibbonDropDownItem>();
        public RibbonDropDownItem SelectedItem { get; set; }
        public bool ShowItemImage { get; set; }
        public event RibbonControlEventHandler SelectionChanged;

        public void PerformSelect(string label)
        {
            SelectedItem = Items.First(item => item.Label == label);
            SelectionChanged?.Invoke(this, new RibbonControlEventArgs(this));
        }
    }

    public class RibbonEditBox : RibbonControl
    {
        public string Text { get; set; }
        public event RibbonControlEventHandler TextChanged;

        public void PerformTextChanged(string text)
        {
            Text = text;
            TextChanged?.Invoke(this, new RibbonControlEventArgs(this));
        }
    }

    public class RibbonBase : RibbonComponent
    {
        public RibbonBase(RibbonFactory factory) { Factory = factory; }
        public RibbonFactory Factory { get; }
        public List<RibbonTab> Tabs { get; } = new List<RibbonTab>();
        public string RibbonType { get; set; }
        public event RibbonUIEventHandler Load;
        public void PerformLoad() => Load?.Invoke(this, new RibbonUIEventArgs());

        public IEnumerable<RibbonControl> Controls =>
            Tabs.SelectMany(tab => tab.Groups).SelectMany(group => group.Items);
    }
}
