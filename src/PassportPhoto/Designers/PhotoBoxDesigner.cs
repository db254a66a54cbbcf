/*
 * Design-time support for a control with a "MoveMode" property: it sets which grab handles the
 * designer shows and hides several properties from the Properties window. The property is found
 * through TypeDescriptor, so any component that exposes it works.
 */
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using System.ComponentModel;
using Modes;

namespace PassportPhoto.Designers
{
    class PhotoBoxDesigner : ControlDesigner
    {
        public override SelectionRules SelectionRules
        {
            get
            {
                SelectionRules selectionRules = SelectionRules.None;

                PropertyDescriptor moveModeProperty =
                    TypeDescriptor.GetProperties(Component)["MoveMode"];

                // A component without MoveMode keeps the default handles.
                if (moveModeProperty == null)
                    return base.SelectionRules;

                // The cast assumes the property holds a Mode value; any other type throws here.
                Mode moveMode = (Mode)moveModeProperty.GetValue(Component);

                // TopBottomMove permits only vertical resizing. Every other Mode value falls
                // through to horizontal resizing, so in both cases the control stays movable.
                if (moveMode == Mode.TopBottomMove)
                    selectionRules = SelectionRules.Moveable |
                    SelectionRules.Visible |
                    SelectionRules.TopSizeable |
                    SelectionRules.BottomSizeable;
                else
                    selectionRules = SelectionRules.Moveable |
                    SelectionRules.Visible |
                    SelectionRules.LeftSizeable |
                    SelectionRules.RightSizeable;


                return selectionRules;
            }
        }

        /// <summary>
        /// Entries are removed before the base call, so these properties never reach the designer's
        /// property grid.
        /// </summary>
        protected override void PreFilterProperties(IDictionary properties)
        {
            properties.Remove("AccessibilityObject");
            properties.Remove("AccessibleDefaultActionDescription");
            properties.Remove("AccessibleDescription");
            properties.Remove("AccessibleName");
            properties.Remove("AccessibleRole");
            properties.Remove("Margin");
            properties.Remove("MaximumSize");
            properties.Remove("MinimumSize");
            properties.Remove("Padding");

            base.PreFilterProperties(properties);
        }
    }
}
