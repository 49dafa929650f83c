/*
 * Part of the PowerPoint stand-in: loads the add-in as PowerPoint does and plays the ribbon. It
 * creates ThisAddIn, asks it for the ribbon object, starts it, reads GetCustomUI's XML and turns
 * each control into a WinForms control wired to the callbacks the XML names, which it calls by
 * name through reflection. As the IRibbonUI it hands to onLoad, Invalidate and InvalidateControl
 * ask the get* callbacks again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Microsoft.Office.Core;
using Quran_Elvitro_In_PPT;

namespace PowerPointHost
{
    public class RibbonHost : IRibbonUI
    {
        private class ControlRef : IRibbonControl
        {
            public ControlRef(string id) { Id = id; }
            public string Id { get; }
        }

        private readonly Dictionary<string, XElement> elements = new Dictionary<string, XElement>();
        private readonly Dictionary<string, Control> controls = new Dictionary<string, Control>();
        private bool refreshing;

        public RibbonHost(ThisAddIn addIn)
        {
            AddIn = addIn;
        }

        public ThisAddIn AddIn { get; }
        public IRibbonExtensibility Extensibility { get; private set; }
        /// <summary>The groups of the ribbon's tabs, one GroupBox each, ready to be placed on a form.</summary>
        public List<GroupBox> Groups { get; } = new List<GroupBox>();
        /// <summary>Raised after each callback that a user action started, so the host can show the slides again.</summary>
        public event Action Called;
        /// <summary>Gets what a callback that a user action started throws, after Called; by default it is thrown on.</summary>
        public Action<Exception> OnError { get; set; } = ex => throw ex;

        public Control this[string id] => controls[id];

        /// <summary>Follows PowerPoint's order: ribbon object first, then startup, then the XML and onLoad.</summary>
        public void Start()
        {
            Extensibility = AddIn.CreateRibbonExtensibilityObject();
            AddIn.ThisAddIn_Startup(AddIn, EventArgs.Empty);
            XDocument xml = XDocument.Parse(Extensibility.GetCustomUI("Microsoft.PowerPoint.Presentation"));
            foreach (var group in xml.Descendants().Where(e => e.Name.LocalName == "group"))
                Groups.Add(BuildGroup(group));
            string onLoad = (string)xml.Root.Attribute("onLoad");
            if (onLoad != null)
                Call(onLoad, this);
            Invalidate();
            foreach (var box in Groups)
                FitGroup(box);
        }

        public void Invalidate()
        {
            foreach (var id in controls.Keys.ToList())
                InvalidateControl(id);
        }

        public void InvalidateControl(string ControlID)
        {
            if (!controls.TryGetValue(ControlID, out var control)) return;
            XElement element = elements[ControlID];
            var target = new ControlRef(ControlID);
            refreshing = true;
            try
            {
                if (Attr(element, "getImage") is string getImage && control is ButtonBase button)
                    button.Image = Call(getImage, target) as Image;
                if (Attr(element, "getPressed") is string getPressed && control is CheckBox check)
                    check.Checked = (bool)Call(getPressed, target);
                if (control is ComboBox combo)
                {
                    combo.Items.Clear();
                    if (Attr(element, "getItemCount") is string getItemCount)
                    {
                        int count = (int)Call(getItemCount, target);
                        for (int i = 0; i < count; i++)
                        {
                            Call(Attr(element, "getItemID"), target, i);
                            combo.Items.Add(Call(Attr(element, "getItemLabel"), target, i));
                        }
                    }
                    if (Attr(element, "getText") is string getText)
                        combo.Text = (string)Call(getText, target);
                }
            }
            finally
            {
                refreshing = false;
            }
        }

        /// <summary>Clicks a button, or flips a toggle button or check box, as a user would.</summary>
        public void Press(string id)
        {
            if (controls[id] is CheckBox check) check.Checked = !check.Checked;
            else UserAction(id, "onAction");
        }

        /// <summary>Types or picks text in a combo box and hands it to onChange, as a user would.</summary>
        public void Choose(string id, string text)
        {
            controls[id].Text = text;
            UserAction(id, "onChange", text);
        }

        public List<string> Items(string id) => ((ComboBox)controls[id]).Items.Cast<string>().ToList();

        private GroupBox BuildGroup(XElement group)
        {
            var flow = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, WrapContents = true, Dock = DockStyle.Fill, Height = 96 };
            foreach (var element in group.Elements())
            {
                string id = (string)element.Attribute("id");
                Control control = Build(element);
                if (control == null) continue;
                control.Name = id;
                elements[id] = element;
                controls[id] = control;
                if (element.Name.LocalName == "comboBox")
                    flow.Controls.Add(new Label { Text = Attr(element, "label"), AutoSize = true });
                flow.Controls.Add(control);
            }
            var box = new GroupBox { Text = Attr(group, "label"), Height = 120, Width = 40 + 130 * ((flow.Controls.Count + 2) / 3) };
            box.Controls.Add(flow);
            return box;
        }

        /// <summary>Widens or narrows a group to the columns its controls take once laid out with their images.</summary>
        private static void FitGroup(GroupBox box)
        {
            Control flow = box.Controls[0];
            flow.PerformLayout();
            box.Width += flow.Controls.Cast<Control>().Max(c => c.Right + c.Margin.Right) - flow.ClientSize.Width;
        }

        private Control Build(XElement element)
        {
            string id = (string)element.Attribute("id");
            string label = Attr(element, "label");
            switch (element.Name.LocalName)
            {
                case "button":
                    var button = new Button { Text = label, AutoSize = true, TextImageRelation = TextImageRelation.ImageBeforeText };
                    button.Click += (s, e) => UserAction(id, "onAction");
                    return button;
                case "toggleButton":
                case "checkBox":
                    var check = new CheckBox { Text = label, AutoSize = true, TextImageRelation = TextImageRelation.ImageBeforeText };
                    if (element.Name.LocalName == "toggleButton") check.Appearance = Appearance.Button;
                    check.CheckedChanged += (s, e) => { if (!refreshing) UserAction(id, "onAction", check.Checked); };
                    return check;
                case "comboBox":
                    var combo = new ComboBox { Width = 30 + 7 * (Attr(element, "sizeString") ?? "WWWWWW").Length };
                    combo.SelectionChangeCommitted += (s, e) => UserAction(id, "onChange", combo.SelectedItem as string);
                    combo.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) UserAction(id, "onChange", combo.Text); };
                    return combo;
                default:
                    return null;
            }
        }

        private void UserAction(string id, string callback, params object[] args)
        {
            if (refreshing || Attr(elements[id], callback) is not string method) return;
            Exception error = null;
            try
            {
                Call(method, new[] { (object)new ControlRef(id) }.Concat(args).ToArray());
            }
            catch (Exception ex)
            {
                error = ex;
            }
            Called?.Invoke();
            if (error != null) OnError(error);
        }

        private object Call(string method, params object[] args)
        {
            MethodInfo info = Extensibility.GetType().GetMethods().First(m => m.Name == method && m.GetParameters().Length == args.Length);
            try
            {
                return info.Invoke(Extensibility, args);
            }
            catch (TargetInvocationException ex)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                throw;
            }
        }

        private static string Attr(XElement element, string name) => (string)element.Attribute(name);
    }
}
