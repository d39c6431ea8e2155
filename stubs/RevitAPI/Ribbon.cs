// Stand-in for Revit 2011's API (RevitAPIUI.dll): the ribbon, which only keeps what the add-in puts on it.
using System;
using System.Collections.Generic;
using System.Windows.Media;

namespace Autodesk.Revit.UI
{
    public enum Tab { AddIns }

    public class UIControlledApplication
    {
        internal readonly List<RibbonPanel> panels = new List<RibbonPanel>();

        internal UIControlledApplication() { }

        public List<RibbonPanel> GetRibbonPanels(Tab tab)
        {
            return panels.FindAll(p => p.tab == tab);
        }

        public RibbonPanel CreateRibbonPanel(Tab tab, string panelName)
        {
            if (panels.Exists(p => p.tab == tab && p.Name == panelName))
                throw new ArgumentException("A panel named " + panelName + " already exists.");
            RibbonPanel panel = new RibbonPanel(tab, panelName);
            panels.Add(panel);
            return panel;
        }
    }

    /// <summary>
    /// Its slots in order: one item, two stacked items, or none for a separator.
    /// </summary>
    public class RibbonPanel
    {
        internal readonly Tab tab;
        internal readonly List<RibbonItem[]> slots = new List<RibbonItem[]>();
        private readonly string name;

        internal RibbonPanel(Tab tab, string name)
        {
            this.tab = tab;
            this.name = name;
        }

        public string Name { get { return name; } }

        public void AddSeparator()
        {
            slots.Add(new RibbonItem[0]);
        }

        public RibbonItem AddItem(RibbonItemData itemData)
        {
            RibbonItem item = RibbonItem.Create(itemData);
            slots.Add(new[] { item });
            return item;
        }

        public IList<RibbonItem> AddStackedItems(RibbonItemData itemData1, RibbonItemData itemData2)
        {
            RibbonItem[] items = { RibbonItem.Create(itemData1), RibbonItem.Create(itemData2) };
            slots.Add(items);
            return items;
        }
    }

    public abstract class RibbonItemData
    {
        internal readonly string name, text;

        internal RibbonItemData(string name, string text)
        {
            this.name = name;
            this.text = text;
        }
    }

    public class PulldownButtonData : RibbonItemData
    {
        public PulldownButtonData(string name, string text) : base(name, text) { }
    }

    public class PushButtonData : RibbonItemData
    {
        internal readonly string assemblyName, className;

        public PushButtonData(string name, string text, string assemblyName, string className) : base(name, text)
        {
            this.assemblyName = assemblyName;
            this.className = className;
        }
    }

    /// <summary>
    /// Images are kept as plain objects, so that the class loads where WPF is missing (Mono).
    /// </summary>
    public abstract class RibbonItem
    {
        internal readonly RibbonItemData data;
        internal object largeImage;

        internal RibbonItem(RibbonItemData data)
        {
            this.data = data;
        }

        internal static RibbonItem Create(RibbonItemData data)
        {
            // Any RibbonItemData other than these two makes the cast below throw, whereas Revit
            // also accepts other kinds, such as split buttons.
            if (data is PulldownButtonData)
                return new PulldownButton(data);
            return new PushButton((PushButtonData)data);
        }

        public string ToolTip { get; set; }

        public ImageSource LargeImage
        {
            get { return (ImageSource)largeImage; }
            set { largeImage = value; }
        }
    }

    public class PushButton : RibbonItem
    {
        internal PushButton(PushButtonData data) : base(data) { }
    }

    public class PulldownButton : RibbonItem
    {
        internal readonly List<PushButton> buttons = new List<PushButton>();
        internal object image;

        internal PulldownButton(RibbonItemData data) : base(data) { }

        public ImageSource Image
        {
            get { return (ImageSource)image; }
            set { image = value; }
        }

        public PushButton AddPushButton(PushButtonData buttonData)
        {
            PushButton button = new PushButton(buttonData);
            buttons.Add(button);
            return button;
        }
    }
}
