/*
 * Button whose focus rectangle is shown or hidden by DisplayFocusCues, which feeds the
 * ShowFocusCues override and defaults to true.
 */
using System;

namespace BririMex
{
    internal class ctlSSButton : System.Windows.Forms.Button
    {
        private Boolean mbDisplayFocusCues = true;
        protected override bool ShowFocusCues
        {
            get { return mbDisplayFocusCues; }
        }

        public Boolean DisplayFocusCues
        {
            get { return mbDisplayFocusCues; }
            set { mbDisplayFocusCues = value; }
        }
    }
}
