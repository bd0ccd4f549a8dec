/*
 * A named menu section holding OPTMenuItem entries. Items is created on first read. Assigning a
 * new list sorts it by ascending Order, while Add appends without sorting.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace lanlaVo.cs.app.opt.ui.menu
{
    public class OPTMenuCategory : OPTAbstractMenuItem
    {
        private List<OPTMenuItem> _items;
        public List<OPTMenuItem> Items
        {
            get
            {
                if (_items == null)
                {
                    _items = new List<OPTMenuItem>();
                }
                return _items;
            }
            set
            {
                _items = value;
                ReOrder();
            }
        }

        public void Add(OPTMenuItem item)
        {
            Items.Add(item);
        }
        public OPTMenuCategory(string name) {
            this.Name = name;
        }
        private void ReOrder() {
            // Sorts the assigned list in place. List.Sort is not stable, so items with equal Order
            // may change their relative places.
            Items.Sort((item1,item2) => {
                if (item1.Order > item2.Order)
                {
                    return 1;
                }
                else if (item2.Order > item1.Order)
                {
                    return -1;
                }
                else {
                    return 0;
                }
            });
        }

    }
}
