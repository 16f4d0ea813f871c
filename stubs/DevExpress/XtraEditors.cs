// Replacement for the DevExpress XtraEditors library (TextEdit, TimeEdit, DateEdit, LabelControl,
// GroupControl, StyleController and their property, button and appearance types), which no
// package registry serves: the editors are the WinForms TextBox, DateTimePicker and Label, the
// group is a panel with a caption bar.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class TextEdit : TextBox
    {
        public RepositoryItemTextEdit Properties { get; } = new RepositoryItemTextEdit();
    }

    public class TimeEdit : DateTimePicker
    {
        public TimeEdit()
        {
            Format = DateTimePickerFormat.Time;
            ShowUpDown = true;
        }

        public RepositoryItemTimeEdit Properties { get; } = new RepositoryItemTimeEdit();

        public DateTime Time
        {
            get { return Value; }
            set { Value = value; }
        }
    }

    public class DateEdit : DateTimePicker
    {
        public DateEdit()
        {
            Format = DateTimePickerFormat.Short;
        }

        public RepositoryItemDateEdit Properties { get; } = new RepositoryItemDateEdit();

        public DateTime DateTime
        {
            get { return Value; }
            set { Value = value; }
        }
    }

    public class LabelControl : Label
    {
    }

    /// <summary>A panel with a caption bar; Appearance.Font is the font of its contents, AppearanceCaption.Font that of the caption.</summary>
    public class GroupControl : Panel, ISupportInitialize
    {
        public GroupControl()
        {
            BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            ResizeRedraw = true;
            SetCaptionPadding();
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();

        [Browsable(true), EditorBrowsable(EditorBrowsableState.Always)]
        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; Invalidate(); }
        }

        private Font CaptionFont => AppearanceCaption.Options.UseFont && AppearanceCaption.Font != null ? AppearanceCaption.Font : Font;

        private void SetCaptionPadding()
        {
            Padding = new Padding(2, CaptionFont.Height + 6, 2, 2);
        }

        public void BeginInit() => SuspendLayout();

        /// <summary>
        /// Appearance.Font becomes the panel's font only here, when UseFont is set, and the caption
        /// padding is only reset here or in the constructor; a DevExpress GroupControl applies
        /// appearance changes as they are made.
        /// </summary>
        public void EndInit()
        {
            if (Appearance.Options.UseFont && Appearance.Font != null)
                Font = Appearance.Font;
            SetCaptionPadding();
            ResumeLayout(false);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var bar = new Rectangle(0, 0, ClientSize.Width, Padding.Top - 2);
            e.Graphics.FillRectangle(SystemBrushes.ControlLight, bar);
            TextRenderer.DrawText(e.Graphics, Text, CaptionFont, new Rectangle(4, 0, bar.Width - 8, bar.Height),
                ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
        }
    }

    /// <summary>Holds the border, button and popup styles and the skin set for the editors of a form.</summary>
    public class StyleController : Component, ISupportInitialize
    {
        public StyleController()
        {
        }

        public StyleController(IContainer container)
        {
            container.Add(this);
        }

        /// <summary>
        /// These styles are only kept here: no editor reads them, while a DevExpress
        /// StyleController applies its styles to the editors that use it.
        /// </summary>
        public BorderStyles BorderStyle { get; set; }
        public BorderStyles ButtonsStyle { get; set; }
        public PopupBorderStyles PopupBorderStyle { get; set; }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>The Properties of a TextEdit.</summary>
    public class RepositoryItemTextEdit : ISupportInitialize
    {
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    /// <summary>The Properties of a TimeEdit, and the time part of a DateEdit's popup.</summary>
    public class RepositoryItemTimeEdit : RepositoryItemTextEdit
    {
        /// <summary>
        /// Buttons added here are only held in this list; a DevExpress editor shows its Buttons
        /// beside the text, but this editor draws none.
        /// </summary>
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
    }

    /// <summary>The Properties of a DateEdit.</summary>
    public class RepositoryItemDateEdit : RepositoryItemTextEdit
    {
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        public RepositoryItemTimeEdit VistaTimeProperties { get; } = new RepositoryItemTimeEdit();
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Glyph, Close, Right, Left, Up, Down, OK, Plus, Minus, Ellipsis, Undo, Redo, Combo, Delete, Search, Clear, DropDown }

    public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }

    public enum PopupBorderStyles { Default, NoBorder, Simple, Flat, Style3D }

    public class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Ellipsis)
        {
        }

        public EditorButton(ButtonPredefines kind)
        {
            Kind = kind;
        }

        public ButtonPredefines Kind { get; set; }
    }

    public class EditorButtonCollection : Collection<EditorButton>
    {
        public void AddRange(EditorButton[] buttons)
        {
            foreach (EditorButton b in buttons)
                Add(b);
        }
    }
}

namespace DevExpress.Utils
{
    public class AppearanceOptions
    {
        public bool UseFont { get; set; }
    }

    public class AppearanceObject
    {
        public Font Font { get; set; }
        public AppearanceOptions Options { get; } = new AppearanceOptions();
    }
}

// Namespaces the program imports and uses nothing from.
namespace DevExpress.XtraEditors.Calendar { internal static class Namespace { } }
namespace DevExpress.XtraEditors.Mask { internal static class Namespace { } }
namespace DevExpress.XtraEditors.ViewInfo { internal static class Namespace { } }
namespace DevExpress.XtraEditors.Drawing { internal static class Namespace { } }
namespace DevExpress.XtraEditors.Container { internal static class Namespace { } }
