/*
 * A string grid property whose reads and writes go to callbacks supplied by the caller; the
 * component the grid passes in is ignored, the entry is never read-only and reset does nothing.
 */
using System;
using System.ComponentModel;

namespace BuildSidekick.ProjectDOM
{
    public class ParameterizedPropertyDescriptor : PropertyDescriptor
    {
        private string _name;
        private Func<string> _getValue;
        private Action<string> _setValue;

        public ParameterizedPropertyDescriptor(string name, Func<string> getValue, Action<string> setValue) : base(name, null)
        {
            _name = name;
            _getValue = getValue;
            _setValue = setValue;
        }

        public override bool CanResetValue(object component)
        {
            return true;
        }

        public override Type ComponentType
        {
            get { return typeof(TaskElement); }
        }

        public override object GetValue(object component)
        {
            // The getter runs on each read, so the grid shows the current value rather than a
            // snapshot.
            return _getValue.Invoke();
        }

        public override bool IsReadOnly
        {
            get { return false; }
        }

        public override Type PropertyType
        {
            get { return typeof(string); }
        }

        public override void ResetValue(object component)
        {
        }

        public override void SetValue(object component, object value)
        {
            // The value is cast with as, so a non-string value reaches the setter as null.
            _setValue.Invoke(value as string);
        }

        public override bool ShouldSerializeValue(object component)
        {
            return true;
        }
    }
}
