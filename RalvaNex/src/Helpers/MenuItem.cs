/*
 * Pairs a menu label with the handlers that Select invokes, starting with the one given to the
 * constructor.
 */
using System;

namespace RalvaNex.Helpers {
    public class MenuItem {
        public String Text;
        public event EventHandler SelectEvent;

        public MenuItem(String text, EventHandler handler) {
            Text = text;

            SelectEvent += handler;
        }

        public void Select() {
            // With no subscribers left, nothing runs; handlers receive this item as sender and
            // null event arguments.
            if (this.SelectEvent != null) {
                this.SelectEvent(this, null);
            }
        }
    }
}
