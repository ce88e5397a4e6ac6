/*
 * Keeps items in a list with a cursor. MoveToNext advances the cursor and wraps from the last item
 * back to the first. Items can be appended, or inserted after an existing item without moving
 * Current off its item.
 */
using System;
using System.Collections.Generic;

namespace WelreNor.Misc
{
    /// <summary>
    /// 首位相连的队列
    /// </summary>
    public class Ring<T>
    {
        private List<T> _items = new List<T>();
        /// <summary>
        /// -1 while the ring has no items. Add on an empty ring leaves it at -1 until the first
        /// MoveToNext.
        /// </summary>
        private int _currPos = -1;

        public T First
        {
            get
            {
                if(_items.Count > 0)
                {
                    return _items[0];
                }

                return default(T);
            }
        }

        public T Current
        { 
            get
            {
                // Throws ArgumentOutOfRangeException while _currPos is -1.
                return _items[_currPos];
            }
        }

        public Ring(T[] items)
        {
            _items.AddRange(items);
            if(_items.Count > 0)
            {
                _currPos = 0;
            }
        }

        public void InsertAfter(T newItem, T item)
        {
            // If item is not found, IndexOf returns -1 and newItem goes to the front. Inserting
            // before the current position moves _currPos along, so Current keeps the same item.
            int index = _items.IndexOf(item);
            // With duplicates, IndexOf finds the first equal item. For example, with [A,B,C] and
            // Current at C, InsertAfter(X, A) gives [A,X,B,C] and _currPos moves from 2 to 3.
            _items.Insert(index + 1, newItem);
            if (index + 1 <= _currPos)
            {
                _currPos++;
            }
        }

        public void Add(T newItem)
        {
            _items.Add(newItem);
        }

        public void MoveToNext()
        {
            // From the last index the cursor returns to 0.
            if (_currPos < _items.Count - 1)
            {
                _currPos++;
            }
            else if (_currPos == _items.Count - 1)
            {
                _currPos = 0;
            }
            else
            {
                throw new Exception();
            }
        }
    }
}
