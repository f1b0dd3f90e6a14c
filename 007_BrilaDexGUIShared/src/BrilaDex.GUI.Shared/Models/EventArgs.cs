/*
 * Generic EventArgs holding one value of type T, fixed at construction and read-only.
 */
using System;
using BrilaDex.GUI.Shared.Abstract;
namespace BrilaDex.GUI.Shared.Models
{
    public class EventArgs<T> : EventArgs
    {
        T _data;

        public T Data
        {
            get { return _data; }
        }

        public EventArgs(T data)
        {
            _data = data;
        }
    }
}
