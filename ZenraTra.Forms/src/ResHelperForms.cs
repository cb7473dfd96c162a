/*
 * Builds the base ResHelper from the namespace of the first open Windows Forms form's type.
 */
using System;
using System.Windows.Forms;

namespace ZenraTra.Forms
{
    public class ResHelperForms : ZenraTra.General.ResHelper
    {

        // constructor
        public ResHelperForms()
            : base(DefaultNamespace())
        {

        }

        /// <summary>
        /// Returns null when no form is open, and the loop stops after the first form.
        /// </summary>
        public static String DefaultNamespace()
        {
            string sLibNameSpace = null;
            foreach (Form form in Application.OpenForms)
            {
                //what's it's namespace? (Assembly.Name)
                Type form_type = form.GetType();
                sLibNameSpace = form_type.Namespace;
                break;
            }
            return sLibNameSpace;
        }
    }
}
