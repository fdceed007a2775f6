// Stand-in for Syncfusion's SfSwitch (Syncfusion.Buttons.XForms), paid and not served: only the members galbero uses.
using System;
using Xamarin.Forms;

namespace Syncfusion.XForms.Buttons
{
    /// <summary>An on/off switch whose state may also be indeterminate (null).</summary>
    public class SfSwitch : View
    {
        public static readonly BindableProperty IsOnProperty = BindableProperty.Create(
            nameof(IsOn), typeof(bool?), typeof(SfSwitch), false, BindingMode.TwoWay);

        /// <summary>true on, false off, null indeterminate.</summary>
        public bool? IsOn
        {
            get => (bool?)GetValue(IsOnProperty);
            set => SetValue(IsOnProperty, value);
        }

        public bool AllowIndeterminateState { get; set; }
        public VisualType VisualType { get; set; }

        /// <summary>Raised when a person flips the switch.</summary>
        public event EventHandler<SwitchStateChangedEventArgs> StateChanged;

        /// <summary>A person flips the switch: on becomes off, off or indeterminate becomes on.</summary>
        public void Toggle()
        {
            if (!IsEnabled)
                throw new InvalidOperationException("the switch is disabled");
            var newValue = IsOn == true ? false : true;
            IsOn = newValue;
            StateChanged?.Invoke(this, new SwitchStateChangedEventArgs(newValue));
        }

        public override string ToString() => IsOn == true ? "on" : IsOn == false ? "off" : "indeterminate";
    }

    /// <summary>Event data of SfSwitch.StateChanged.</summary>
    public class SwitchStateChangedEventArgs : EventArgs
    {
        public SwitchStateChangedEventArgs(bool? newValue) { NewValue = newValue; }

        /// <summary>The state after the change.</summary>
        public bool? NewValue { get; }
    }

    /// <summary>Look of a SfSwitch.</summary>
    public enum VisualType
    {
        Material,
    }
}
