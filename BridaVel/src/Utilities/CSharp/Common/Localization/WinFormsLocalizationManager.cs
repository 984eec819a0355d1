/*
 * Localizes Windows Forms screens by walking a form's control tree and setting each recognised
 * control's Text, or a grid column's HeaderText, to the string the base Localize returns for a key
 * made of a prefix and the control's Name. Forms passed to Localize are kept in a list until
 * disposed, so Relocalize can apply strings again to every tracked form. Calls from another thread
 * are marshalled to the control's thread with Invoke. Ribbon controls matched by type name are
 * reached through reflection by property name.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using BridaVel.Resources;

namespace BridaVel.Utilities.CSharp.Common.Localization
{
    public class WinFormsLocalizationManager : LocalizationManager
    {
        /// <summary>
        /// Forms localized so far; Process adds each one once and form_Disposed removes it when the
        /// form is disposed.
        /// </summary>
        private IList<object> forms = new List<object>();

        public override void Localize(object obj)
        {
            if (obj is ContainerControl form)
            {
                // Invoke runs Process on the thread that owns the form's handle and waits for it
                // to finish.
                if (form.InvokeRequired)
                    form.Invoke(new MethodInvoker(() => { Process(form); }));
                else Process(form);
            }
        }

        public override void Localize(string formName, object obj)
        {
            // Only a ContextMenuStrip is handled; the caller supplies the key prefix, and the menu
            // is not added to the list Relocalize walks.
            if (obj is ContextMenuStrip control)
            {
                if (control.InvokeRequired)
                    control.Invoke(new MethodInvoker(() => { Process(formName, control); }));
                else Process(formName, control);
            }
        }


        /// <summary>
        /// Process finds each form already listed, so localizing again does not register it twice.
        /// </summary>
        public override void Relocalize()
        {
            // Every entry is a ContainerControl, as stored by Process.
            foreach (ContainerControl form in forms)
                if (form.InvokeRequired)
                    form.Invoke(new MethodInvoker(() => { Localize(form); }));
                else Localize(form);
        }

        private void Process(ContainerControl form)
        {
            // The Contains check keeps one Disposed handler and one list entry per form, however
            // often it is localized.
            if (!forms.Contains(form))
            {
                form.Disposed += form_Disposed;
                forms.Add(form);
            }


            // Title key is the form name plus three underscores: form MainForm reads key
            // MainForm___this.
            form.Text = Localize(form.Name + "___this");

            if (form.Controls != null && form.Controls.Count > 0) Process(form.Name, form.Controls);
        }

        private void form_Disposed(object sender, EventArgs e)
        {
            if (sender is ContainerControl)
            {
                var form = (ContainerControl)sender;
                form.Disposed -= form_Disposed;
                forms.Remove(form);
            }
        }

        private void Process(string formName, Control.ControlCollection controls)
        {
            foreach (Control control in controls)
            {
                // Matching on the runtime type's short name means only these exact types are
                // localized; a subclass with another name gets only the child recursion below.
                switch (control.GetType().Name)
                {
                    case "DataGridView":
                        Process(formName, (DataGridView)control);
                        break;
                    case "TabPageAdv":
                    case "Label":
                    case "LinkLabel":
                    case "Button":
                    case "CheckBox":
                    case "CheckBoxAdv":
                    case "GroupBox":
                    case "RadioButtonAdv":
                    case "TextBox":
                        doLocalize(control, formName, "Text");
                        break;
                    case "RibbonControlAdv":
                        ProcessRibbonControlAdv(formName, control);
                        break;
                    case "RibbonPanelMergeContainer":
                        ProcessContainerControl(formName, (ContainerControl)control);
                        break;
                    case "ListView":
                        Process(formName, (ListView)control);
                        break;
                }

                // A UserControl's children are keyed by the user control's own Name; children of
                // other containers keep the form name as prefix.
                if (control is UserControl)
                {
                    if (control.Controls != null && control.Controls.Count > 0) Process(control.Name, control.Controls);
                }
                else if (control.Controls != null && control.Controls.Count > 0) Process(formName, control.Controls);
            }
        }

        private void doLocalize(object instance, string formName, string fieldName)
        {
            Type type = instance.GetType();
            PropertyInfo nameProperty = type.GetProperty("Name");
            if (nameProperty != null)
            {
                // Key is prefix, underscore, Name: button btnOk on MainForm gives MainForm_btnOk.
                // A null, empty or whitespace result leaves the current text unchanged.
                var result = Localize(formName + "_" + nameProperty.GetValue(instance, null));
                if (!string.IsNullOrWhiteSpace(result))
                {
                    PropertyInfo textProperty = type.GetProperty(fieldName);

                    // Exceptions from the setter are swallowed so one property that rejects the
                    // value does not stop the walk.
                    try
                    {
                        if (textProperty != null) textProperty.SetValue(instance, result, null);
                    }
                    catch
                    {
                    }
                }
            }
        }

        private object getValue(object instance, string fieldName)
        {
            PropertyInfo property = instance.GetType().GetProperty(fieldName);
            if (property != null) return property.GetValue(instance, null);
            return null;
        }

        private object getValue(object collection, int index)
        {
            // Finds the type's indexer name through its DefaultMemberAttribute and invokes that
            // indexer with index; the type must carry the attribute.
            var attr = (DefaultMemberAttribute)collection.GetType().GetCustomAttributes(typeof(DefaultMemberAttribute), true)[0];
            string propertyName = attr.MemberName;

            return collection.GetType().GetProperty(propertyName).GetValue(collection, new object[] { index });
        }

        private void Process(string formName, ListView control)
        {
            if (control.Columns != null && control.Columns.Count > 0)
                foreach (ColumnHeader header in control.Columns)
                    doLocalize(header, formName, "Text");
        }

        private void ProcessContainerControl(string formName, ContainerControl control)
        {
            doLocalize(control, formName, "Text");

            // The foreach casts every child to ToolStrip, so this container must hold only
            // ToolStrips.
            if (control.Controls != null && control.Controls.Count > 0)
                foreach (ToolStrip item in control.Controls)
                    Process(formName, item);
        }

        private void ProcessRibbonControlAdv(string formName, object control)
        {
            // Properties are read by name through getValue, which returns null when one is absent;
            // a null OfficeMenu, AuxPanel, MainPanel, Header or MainItems skips that branch.
            object officeMenu = getValue(control, "OfficeMenu");
            if (officeMenu != null)
            {
                object auxPanel = getValue(officeMenu, "AuxPanel");
                if (auxPanel != null)
                {
                    var auxPanelItems = (ToolStripItemCollection)getValue(auxPanel, "Items");
                    if (auxPanelItems != null)
                        foreach (ToolStripItem item in auxPanelItems)
                            Process(formName, item);
                }

                object mainPanel = getValue(officeMenu, "MainPanel");
                if (mainPanel != null)
                    foreach (ToolStripItem item in (ToolStripItemCollection)getValue(mainPanel, "Items"))
                        Process(formName, item);
            }

            object header = getValue(control, "Header");

            if (header != null)
            {
                object mainItems = getValue(header, "MainItems");
                if (mainItems != null)
                {
                    // Tabs are walked by Count and the indexer, and each goes to the object
                    // overload of Process.
                    int numberOfChildren = (int)getValue(mainItems, "Count");
                    if (numberOfChildren > 0)
                        for (int i = 0; i < numberOfChildren; i++)
                        {
                            object ribbonTab = getValue(mainItems, i);
                            Process(formName, ribbonTab);
                        }
                }
            }
        }

        private void Process(string formName, object control)
        {
            doLocalize(control, formName, "Text");

            // The tab's Panel must be a ContainerControl whose children are all ToolStrips, as the
            // cast and foreach require.
            var panel = (ContainerControl)getValue(control, "Panel");
            if (panel != null)
                foreach (ToolStrip item in panel.Controls)
                    Process(formName, item);
        }

        private void Process(string formName, ToolStrip control)
        {
            doLocalize(control, formName, "Text");

            foreach (ToolStripItem item in control.Items)
                Process(formName, item);
        }

        private void Process(string formName, ToolStripItem control)
        {
            doLocalize(control, formName, "Text");

            // Drop-down items recurse into their sub-items, so nested menus at any depth use the
            // same form prefix.
            if (control is ToolStripDropDownItem item)
                foreach (ToolStripItem i in item.DropDownItems)
                    Process(formName, i);
        }

        private void Process(string formName, DataGridView control)
        {
            foreach (DataGridViewColumn column in control.Columns)
                doLocalize(column, formName, "HeaderText");
        }

        private void Process(string formName, ContextMenuStrip control)
        {
            foreach (ToolStripItem item in control.Items)
                Process(formName, item);
        }
    }
}
