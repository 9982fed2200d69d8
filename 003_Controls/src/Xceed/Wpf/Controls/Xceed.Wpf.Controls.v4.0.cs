namespace Xceed.Wpf.Controls
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Globalization;
    using System.Resources;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Automation;
    using System.Windows.Automation.Peers;
    using System.Windows.Controls;
    using System.Windows.Input;

    public class QueryTextFromValueEventArgs : EventArgs
    {
        private object m_value;
        private string m_text;

        public QueryTextFromValueEventArgs(object value, string text)
        {
            this.m_value = value;
            this.m_text = text;
        }

        public object Value
        {
            get
            {
                return this.m_value;
            }
        }

        public string Text
        {
            get
            {
                return this.m_text;
            }
            set
            {
                this.m_text = value;
            }
        }
    }
}

namespace Xceed.Wpf.Controls
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Globalization;
    using System.Resources;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    public class DateLayoutPanel : Panel
    {
        private List<UIElement> m_SeparatorList;
        private bool m_SeparatorTemplateChanged;
        private static string[] m_YearFormatStrings = new string[] { "yyyyy", "yyyy", "yyy", "yy", "y" };
        private static string[] m_MonthFormatStrings = new string[] { "MM", "M" };
        private static string[] m_DayFormatStrings = new string[] { "dd", "d" };
        public static readonly DependencyProperty DateComponentProperty = DependencyProperty.RegisterAttached("DateComponent", typeof(DateComponent), typeof(DateLayoutPanel), new PropertyMetadata(DateComponent.Unknown));
        private static readonly DependencyProperty IsLastDateComponentProperty = DependencyProperty.RegisterAttached("IsLastDateComponent", typeof(bool), typeof(DateLayoutPanel), new UIPropertyMetadata(false));
        public static readonly DependencyProperty SeparatorTemplateProperty = DependencyProperty.Register("SeparatorTemplate", typeof(DataTemplate), typeof(DateLayoutPanel), new PropertyMetadata(new PropertyChangedCallback(DateLayoutPanel.SeparatorTemplateChanged)));
        private UIElement m_firstFocusable;

        static DateLayoutPanel()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(DateLayoutPanel), new FrameworkPropertyMetadata(typeof(DateLayoutPanel)));
            EventManager.RegisterClassHandler(typeof(DateLayoutPanel), AutoSelectTextBox.QueryMoveFocusEvent, new QueryMoveFocusEventHandler(DateLayoutPanel.OnQueryMoveFocus));
        }

        public DateLayoutPanel()
        {
            this.m_SeparatorList = new List<UIElement>();
            this.m_SeparatorTemplateChanged = true;
        }

        public static DateComponent GetDateComponent(DependencyObject d)
        {
            if (d == null)
            {
                throw new ArgumentNullException("d");
            }
            return (DateComponent) d.GetValue(DateComponentProperty);
        }

        private static bool GetIsLastDateComponent(DependencyObject obj)
        {
            return (bool) obj.GetValue(IsLastDateComponentProperty);
        }

        private static InternalDateComponent GetNextDateComponent(ref string _format_str)
        {
            InternalDateComponent separator = InternalDateComponent.Unknown;
            if (_format_str.Length > 0)
            {
                string dateSeparator = CultureInfo.CurrentCulture.DateTimeFormat.DateSeparator;
                if (_format_str.StartsWith(dateSeparator))
                {
                    separator = InternalDateComponent.Separator;
                    _format_str = _format_str.Substring(dateSeparator.Length);
                }
                if (separator == InternalDateComponent.Unknown)
                {
                    foreach (string str3 in m_DayFormatStrings)
                    {
                        if (_format_str.StartsWith(str3))
                        {
                            separator = InternalDateComponent.Day;
                            _format_str = _format_str.Substring(str3.Length);
                            break;
                        }
                    }
                }
                if (separator == InternalDateComponent.Unknown)
                {
                    foreach (string str4 in m_MonthFormatStrings)
                    {
                        if (_format_str.StartsWith(str4))
                        {
                            separator = InternalDateComponent.Month;
                            _format_str = _format_str.Substring(str4.Length);
                            break;
                        }
                    }
                }
                if (separator == InternalDateComponent.Unknown)
                {
                    foreach (string str5 in m_YearFormatStrings)
                    {
                        if (_format_str.StartsWith(str5))
                        {
                            separator = InternalDateComponent.Year;
                            _format_str = _format_str.Substring(str5.Length);
                            break;
                        }
                    }
                }
                if (separator == InternalDateComponent.Unknown)
                {
                    // Any other character of the pattern is passed over.
                    _format_str = _format_str.Substring(1);
                }
            }
            return separator;
        }

        private UIElement GetNextElement(InternalDateComponent component, ArrayList list)
        {
            UIElement element = null;
            if (component == InternalDateComponent.Separator)
            {
                foreach (UIElement element2 in this.m_SeparatorList)
                {
                    if (list.Contains(element2))
                    {
                        element = element2;
                        list.Remove(element2);
                        break;
                    }
                }
            }
            else if (component == InternalDateComponent.Unknown)
            {
                foreach (UIElement element3 in list)
                {
                    int num = (int) element3.GetValue(DateComponentProperty);
                    if (num == -1)
                    {
                        element = element3;
                        list.Remove(element3);
                        break;
                    }
                }
            }
            else
            {
                foreach (UIElement element4 in list)
                {
                    InternalDateComponent component2 = (InternalDateComponent) element4.GetValue(DateComponentProperty);
                    if (component2 == component)
                    {
                        element = element4;
                        list.Remove(element4);
                        break;
                    }
                }
            }
            return element;
        }

        protected override void OnPreviewGotKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            base.OnPreviewGotKeyboardFocus(e);
            if (!e.Handled && (!base.IsKeyboardFocusWithin && (e.OriginalSource != this.m_firstFocusable)))
            {
                e.Handled = true;
                this.m_firstFocusable.Focus();
            }
        }

        private static void OnQueryMoveFocus(object sender, QueryMoveFocusEventArgs e)
        {
            AutoSelectTextBox originalSource;
            DateLayoutPanel panel = sender as DateLayoutPanel;
            if ((panel != null) && ((originalSource = e.OriginalSource as AutoSelectTextBox) != null))
            {
                if (!panel.InternalChildren.Contains(originalSource))
                {
                    return;
                }
                e.Handled = true;
                if (GetIsLastDateComponent(originalSource) && e.ReachedMaxLength)
                {
                    e.CanMoveFocus = false;
                }
            }
        }

        private static void SeparatorTemplateChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            DateLayoutPanel panel = (DateLayoutPanel) d;
            panel.m_SeparatorTemplateChanged = true;
            panel.InvalidateMeasure();
        }

        public static void SetDateComponent(DependencyObject d, DateComponent value)
        {
            if (d == null)
            {
                throw new ArgumentNullException("d");
            }
            d.SetValue(DateComponentProperty, value);
        }

        private static void SetIsLastDateComponent(DependencyObject obj, bool value)
        {
            obj.SetValue(IsLastDateComponentProperty, value);
        }

        protected override Size MeasureOverride(Size availableSize)
        {
            if (this.m_SeparatorTemplateChanged)
            {
                lock (base.InternalChildren.SyncRoot)
                {
                    foreach (UIElement separator in this.m_SeparatorList)
                    {
                        base.InternalChildren.Remove(separator);
                    }
                    this.m_SeparatorList.Clear();
                    int separatorCount = this.SeparatorCount;
                    for (int i = 0; i < separatorCount; i++)
                    {
                        ContentPresenter presenter = new ContentPresenter();
                        presenter.ContentTemplate = this.SeparatorTemplate;
                        presenter.Focusable = false;
                        this.m_SeparatorList.Add(presenter);
                        base.InternalChildren.Add(presenter);
                    }
                    this.m_SeparatorTemplateChanged = false;
                }
            }
            double width = 0.0;
            double height = 0.0;
            foreach (UIElement child in base.InternalChildren)
            {
                child.Measure(availableSize);
                if (child.DesiredSize.Height > height)
                {
                    height = child.DesiredSize.Height;
                }
                width += child.DesiredSize.Width;
            }
            return new Size(width, height);
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            string format = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
            ArrayList list = new ArrayList(base.InternalChildren);
            double x = 0.0;
            this.m_firstFocusable = null;
            Rect finalRect = new Rect(finalSize);
            UIElement lastElement = null;
            while (list.Count > 0)
            {
                InternalDateComponent component = GetNextDateComponent(ref format);
                UIElement element = this.GetNextElement(component, list);
                if ((element == null) && (format.Length == 0))
                {
                    // The pattern is used up and no child is left for it.
                    break;
                }
                if (element != null)
                {
                    SetIsLastDateComponent(element, false);
                    finalRect.X = x;
                    finalRect.Width = element.DesiredSize.Width;
                    finalRect.Height = Math.Max(element.DesiredSize.Height, finalSize.Height);
                    element.Arrange(finalRect);
                    if (element.Focusable && (this.m_firstFocusable == null))
                    {
                        this.m_firstFocusable = element;
                    }
                    x = finalRect.Right;
                    lastElement = element;
                }
            }
            if (lastElement != null)
            {
                SetIsLastDateComponent(lastElement, true);
            }
            return finalSize;
        }

        private int SeparatorCount
        {
            get
            {
                string shortDatePattern = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
                string dateSeparator = CultureInfo.CurrentCulture.DateTimeFormat.DateSeparator;
                int startIndex = 0;
                int num2 = 0;
                for (startIndex = shortDatePattern.IndexOf(dateSeparator, startIndex); startIndex != -1; startIndex = shortDatePattern.IndexOf(dateSeparator, startIndex + 1))
                {
                    num2++;
                }
                return num2;
            }
        }

        public DataTemplate SeparatorTemplate
        {
            get
            {
                return (DataTemplate) base.GetValue(SeparatorTemplateProperty);
            }
            set
            {
                base.SetValue(SeparatorTemplateProperty, value);
            }
        }
    }
}

namespace Xceed.Wpf.Controls
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    public class NumericInputScope : Decorator
    {
        private static List<Key> ms_ExclusionList;
        private static List<Key> ms_ShiftExclusionList;
        private static List<Key> ms_NumList;
        private static List<Key> ms_NumPadList;

        static NumericInputScope()
        {
            ms_ExclusionList = new List<Key>(0x2a);
            ms_ShiftExclusionList = new List<Key>(10);
            ms_NumList = new List<Key>(10);
            ms_NumPadList = new List<Key>(10);
            ms_ExclusionList.Add(Key.A);
            ms_ExclusionList.Add(Key.B);
            ms_ExclusionList.Add(Key.C);
            ms_ExclusionList.Add(Key.D);
            ms_ExclusionList.Add(Key.E);
            ms_ExclusionList.Add(Key.F);
            ms_ExclusionList.Add(Key.G);
            ms_ExclusionList.Add(Key.H);
            ms_ExclusionList.Add(Key.I);
            ms_ExclusionList.Add(Key.J);
            ms_ExclusionList.Add(Key.K);
            ms_ExclusionList.Add(Key.L);
            ms_ExclusionList.Add(Key.M);
            ms_ExclusionList.Add(Key.N);
            ms_ExclusionList.Add(Key.O);
            ms_ExclusionList.Add(Key.P);
            ms_ExclusionList.Add(Key.Q);
            ms_ExclusionList.Add(Key.R);
            ms_ExclusionList.Add(Key.S);
            ms_ExclusionList.Add(Key.T);
            ms_ExclusionList.Add(Key.U);
            ms_ExclusionList.Add(Key.V);
            ms_ExclusionList.Add(Key.W);
            ms_ExclusionList.Add(Key.X);
            ms_ExclusionList.Add(Key.Y);
            ms_ExclusionList.Add(Key.Z);
            ms_ExclusionList.Add(Key.Decimal);
            ms_ExclusionList.Add(Key.Add);
            ms_ExclusionList.Add(Key.Subtract);
            ms_ExclusionList.Add(Key.Multiply);
            ms_ExclusionList.Add(Key.Divide);
            ms_ExclusionList.Add(Key.OemPlus);
            ms_ExclusionList.Add(Key.OemMinus);
            ms_ExclusionList.Add(Key.Oem5);
            ms_ExclusionList.Add(Key.Oem102);
            ms_ExclusionList.Add(Key.Oem4);
            ms_ExclusionList.Add(Key.Oem6);
            ms_ExclusionList.Add(Key.OemComma);
            ms_ExclusionList.Add(Key.OemPeriod);
            ms_ExclusionList.Add(Key.Oem7);
            ms_ExclusionList.Add(Key.Oem1);
            ms_ExclusionList.Add(Key.Oem3);
            ms_ExclusionList.Add(Key.Space);
            ms_ShiftExclusionList.Add(Key.D0);
            ms_ShiftExclusionList.Add(Key.D1);
            ms_ShiftExclusionList.Add(Key.D2);
            ms_ShiftExclusionList.Add(Key.D3);
            ms_ShiftExclusionList.Add(Key.D4);
            ms_ShiftExclusionList.Add(Key.D5);
            ms_ShiftExclusionList.Add(Key.D6);
            ms_ShiftExclusionList.Add(Key.D7);
            ms_ShiftExclusionList.Add(Key.D8);
            ms_ShiftExclusionList.Add(Key.D9);
            ms_NumList.Add(Key.D0);
            ms_NumList.Add(Key.D1);
            ms_NumList.Add(Key.D2);
            ms_NumList.Add(Key.D3);
            ms_NumList.Add(Key.D4);
            ms_NumList.Add(Key.D5);
            ms_NumList.Add(Key.D6);
            ms_NumList.Add(Key.D7);
            ms_NumList.Add(Key.D8);
            ms_NumList.Add(Key.D9);
            ms_NumList.Add(Key.Back);
            ms_NumList.Add(Key.Delete);
            ms_NumPadList.Add(Key.NumPad0);
            ms_NumPadList.Add(Key.NumPad1);
            ms_NumPadList.Add(Key.NumPad2);
            ms_NumPadList.Add(Key.NumPad3);
            ms_NumPadList.Add(Key.NumPad4);
            ms_NumPadList.Add(Key.NumPad5);
            ms_NumPadList.Add(Key.NumPad6);
            ms_NumPadList.Add(Key.NumPad7);
            ms_NumPadList.Add(Key.NumPad8);
            ms_NumPadList.Add(Key.NumPad9);
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            base.OnPreviewKeyDown(e);
            if (!e.Handled)
            {
                TextBox originalSource = e.OriginalSource as TextBox;
                if ((originalSource != null) && ((((e.KeyboardDevice.Modifiers & ModifierKeys.Control) != ModifierKeys.Control) && ((e.KeyboardDevice.Modifiers & ModifierKeys.Alt) != ModifierKeys.Alt)) && ((e.KeyboardDevice.Modifiers & ModifierKeys.Windows) != ModifierKeys.Windows)))
                {
                    if (ms_ExclusionList.Contains(e.Key))
                    {
                        e.Handled = true;
                    }
                    if (((e.KeyboardDevice.Modifiers & ModifierKeys.Shift) == ModifierKeys.Shift) && ms_ShiftExclusionList.Contains(e.Key))
                    {
                        e.Handled = true;
                    }
                }
            }
        }

        protected override void OnPreviewTextInput(TextCompositionEventArgs e)
        {
            base.OnPreviewTextInput(e);
            if (!e.Handled)
            {
                try
                {
                    double.Parse(e.Text);
                }
                catch (FormatException)
                {
                    e.Handled = true;
                }
                catch (OverflowException)
                {
                    e.Handled = true;
                }
            }
        }
    }
}

namespace Xceed.Wpf.Controls
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Globalization;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    public class DateInputScope : Decorator
    {
        public static readonly DependencyProperty YearProperty = DependencyProperty.Register("Year", typeof(string), typeof(DateInputScope), new UIPropertyMetadata(string.Empty));
        public static readonly DependencyProperty MonthProperty = DependencyProperty.Register("Month", typeof(string), typeof(DateInputScope), new UIPropertyMetadata(string.Empty));
        public static readonly DependencyProperty DayProperty = DependencyProperty.Register("Day", typeof(string), typeof(DateInputScope), new UIPropertyMetadata(string.Empty));
        public static readonly DependencyProperty DateOutputProperty = DependencyProperty.Register("DateOutput", typeof(DateTime?), typeof(DateInputScope), new UIPropertyMetadata(null, new PropertyChangedCallback(DateInputScope.DateOutputChanged)));

        public string Year
        {
            get
            {
                return (string) base.GetValue(YearProperty);
            }
            set
            {
                base.SetValue(YearProperty, value);
            }
        }

        public string Month
        {
            get
            {
                return (string) base.GetValue(MonthProperty);
            }
            set
            {
                base.SetValue(MonthProperty, value);
            }
        }

        public string Day
        {
            get
            {
                return (string) base.GetValue(DayProperty);
            }
            set
            {
                base.SetValue(DayProperty, value);
            }
        }

        public DateTime? DateOutput
        {
            get
            {
                return (DateTime?) base.GetValue(DateOutputProperty);
            }
            set
            {
                base.SetValue(DateOutputProperty, value);
            }
        }

        private static void DateOutputChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            DateInputScope scope = (DateInputScope) sender;
            if (!scope.DateOutput.HasValue)
            {
                scope.Year = string.Empty;
                scope.Month = string.Empty;
                scope.Day = string.Empty;
            }
            else
            {
                scope.Year = string.Format("{0:D4}", scope.DateOutput.Value.Year);
                scope.Month = string.Format("{0:D2}", scope.DateOutput.Value.Month);
                scope.Day = string.Format("{0:D2}", scope.DateOutput.Value.Day);
            }
        }

        protected override void OnIsKeyboardFocusWithinChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnIsKeyboardFocusWithinChanged(e);
            if (!((bool) e.NewValue))
            {
                this.UpdateDateOuput();
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (!e.Handled && (e.Key == Key.Return))
            {
                this.UpdateDateOuput();
            }
        }

        private void UpdateDateOuput()
        {
            if ((string.IsNullOrEmpty(this.Year) && string.IsNullOrEmpty(this.Month)) && string.IsNullOrEmpty(this.Day))
            {
                this.DateOutput = null;
            }
            else
            {
                int num;
                int num2;
                int num3;
                int.TryParse(this.Year, out num);
                int.TryParse(this.Month, out num2);
                int.TryParse(this.Day, out num3);
                try
                {
                    num = CultureInfo.CurrentCulture.Calendar.ToFourDigitYear(num);
                    DateTime time = new DateTime(num, num2, num3);
                    this.DateOutput = new DateTime?(time);
                }
                catch
                {
                }
            }
        }
    }
}

namespace Xceed.Wpf.Controls
{
    using System;
    using System.Diagnostics;
    using System.Globalization;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Automation;
    using System.Windows.Controls;
    using System.Windows.Input;

    public class CalendarItem : DependencyObject
    {
        public static readonly DependencyProperty ContentProperty = ContentControl.ContentProperty.AddOwner(typeof(CalendarItem), new PropertyMetadata(new PropertyChangedCallback(CalendarItem.OnContentChanged)));
        public static readonly DependencyProperty ContentTemplateProperty = ContentControl.ContentTemplateProperty.AddOwner(typeof(CalendarItem), new PropertyMetadata(new PropertyChangedCallback(CalendarItem.OnContentTemplateChanged)));
        public static readonly DependencyProperty ContentTemplateSelectorProperty = ContentControl.ContentTemplateSelectorProperty.AddOwner(typeof(CalendarItem), new PropertyMetadata(new PropertyChangedCallback(CalendarItem.OnContentTemplateChanged)));
        private static readonly DependencyPropertyKey HasContentPropertyKey = DependencyProperty.RegisterReadOnly("HasContent", typeof(bool), typeof(CalendarItem), new PropertyMetadata(false));
        public static readonly DependencyProperty HasContentProperty = HasContentPropertyKey.DependencyProperty;
        private bool m_isPreview;
        private DateTime m_date;

        internal CalendarItem(DateTime calendar_date) : this(calendar_date, false)
        {
        }

        internal CalendarItem(DateTime calendar_date, bool padding)
        {
            AutomationProperties.SetAutomationId(this, calendar_date.Day.ToString());
            this.m_date = calendar_date;
            this.m_isPreview = padding;
        }

        internal void CheckTemplateAndTemplateSelector(DependencyProperty templateProperty, DependencyProperty templateSelectorProperty)
        {
            if (IsTemplateSelectorDefined(templateSelectorProperty, this) && IsTemplateDefined(templateProperty, this))
            {
                throw new InvalidOperationException("Cannot define both a Template and a TemplateSelector.");
            }
        }

        private static bool HasDefaultValue(DependencyObject source, DependencyProperty property)
        {
            object obj2 = source.ReadLocalValue(property);
            return ((obj2 == DependencyProperty.UnsetValue) || (obj2 == null));
        }

        internal static bool IsTemplateDefined(DependencyProperty templateProperty, DependencyObject d)
        {
            return !HasDefaultValue(d, templateProperty);
        }

        internal static bool IsTemplateSelectorDefined(DependencyProperty templateSelectorProperty, DependencyObject d)
        {
            return !HasDefaultValue(d, templateSelectorProperty);
        }

        private static void OnContentChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            d.SetValue(HasContentPropertyKey, e.NewValue != null);
        }

        private static void OnContentTemplateChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            CalendarItem item = (CalendarItem) d;
            item.CheckTemplateAndTemplateSelector(ContentTemplateProperty, ContentTemplateSelectorProperty);
        }

        public override string ToString()
        {
            if (this.m_isPreview)
            {
                return ("Preview-" + this.m_date.Day.ToString(CultureInfo.InvariantCulture));
            }
            return this.m_date.Day.ToString(CultureInfo.InvariantCulture);
        }

        public object Content
        {
            get
            {
                return base.GetValue(ContentProperty);
            }
            set
            {
                base.SetValue(ContentProperty, value);
            }
        }

        public DateTime Date
        {
            get
            {
                return this.m_date;
            }
        }

        public DataTemplate ContentTemplate
        {
            get
            {
                return (DataTemplate) base.GetValue(ContentTemplateProperty);
            }
            set
            {
                base.SetValue(ContentTemplateProperty, value);
            }
        }

        public DataTemplateSelector ContentTemplateSelector
        {
            get
            {
                return (DataTemplateSelector) base.GetValue(ContentTemplateSelectorProperty);
            }
            set
            {
                base.SetValue(ContentTemplateSelectorProperty, value);
            }
        }

        public bool HasContent
        {
            get
            {
                return (bool) base.GetValue(HasContentProperty);
            }
        }

        public bool IsPreview
        {
            get
            {
                return this.m_isPreview;
            }
        }

        public bool IsToday
        {
            get
            {
                bool flag = false;
                if (this.Date.Date == DateTime.Now.Date)
                {
                    flag = true;
                }
                return flag;
            }
        }
    }

}

namespace Xceed.Wpf.Controls.Properties
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.Resources;
    using System.Runtime.CompilerServices;

    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0"), DebuggerNonUserCode]
    internal class Resources
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (ReferenceEquals(resourceMan, null))
                {
                    ResourceManager manager = new ResourceManager("Xceed.Wpf.Controls.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = manager;
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }
    }
}
