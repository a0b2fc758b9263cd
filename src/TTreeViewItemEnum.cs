/*
 * Steps through an array of TTreeViewItem in index order for non-generic enumeration, keeping the
 * current index in one field.
 */
using System;
using System.Collections;

namespace WinRecorderStore
{
    public class TTreeViewItemEnum : System.Collections.IEnumerator
    {
        public TTreeViewItem[] _Items;
        /// <summary>
        /// Starts before the first item, so MoveNext must run once before Current is read; Reset
        /// returns here.
        /// </summary>
        int position = -1;
        public TTreeViewItemEnum(TTreeViewItem[] list)
        {
            _Items = list;
        }

        public bool MoveNext()
        {
            position++;
            return (position < _Items.Length);
        }
        public void Reset()
        {
            position = -1;
        }
        public Object Current
        {
            get
            {
                // Reading Current before MoveNext, or after it returned false, raises
                // InvalidOperationException instead of an index error.
                try
                {
                    return _Items[position];
                }
                catch (IndexOutOfRangeException)
                {
                    throw new InvalidOperationException();
                }
            }
        }
    };
}
