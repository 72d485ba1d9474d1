// Stand-in for the AntdUI WinForms control library (not served here): only the members that the
// add-in's forms use, over Windows Forms controls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AntdUI
{
    /// <summary>Button type; Primary is the blue accent button.</summary>
    public enum TTypeMini { Default, Primary }

    /// <summary>Alignment of a table column's cells.</summary>
    public enum ColumnAlign { Left, Center }

    public class Label : System.Windows.Forms.Label
    {
        /// <summary>
        /// These colours are only stored: this stub has no prefix or suffix text to paint, while
        /// AntdUI colours a label's prefix and suffix with them.
        /// </summary>
        public Color? PrefixColor { get; set; }
        public Color? SuffixColor { get; set; }
    }

    public class Button : System.Windows.Forms.Button
    {
        private TTypeMini type;

        /// <summary>
        /// The radius is only stored: this stub draws the standard square Windows Forms button,
        /// while AntdUI paints the button with rounded corners of this radius.
        /// </summary>
        public int Radius { get; set; } = 6;

        /// <summary>Primary paints the button blue with white text.</summary>
        public TTypeMini Type
        {
            get => type;
            set
            {
                type = value;
                if (value == TTypeMini.Primary)
                {
                    FlatStyle = FlatStyle.Flat;
                    BackColor = Color.FromArgb(22, 119, 255);
                    ForeColor = Color.White;
                }
            }
        }

        public Color? Back { get => BackColor; set => BackColor = value ?? SystemColors.Control; }

        /// <summary>
        /// This colour is only stored and never read here, while AntdUI uses it as the back colour
        /// while the button is pressed.
        /// </summary>
        public Color? BackActive { get; set; }
    }

    /// <summary>A text box with a grey placeholder shown while it is empty.</summary>
    public class Input : UserControl
    {
        private readonly TextBox box = new TextBox { BorderStyle = BorderStyle.None };
        private readonly System.Windows.Forms.Label placeholder = new System.Windows.Forms.Label { ForeColor = Color.Gray, AutoSize = false };

        public Input()
        {
            BorderStyle = BorderStyle.FixedSingle;
            BackColor = box.BackColor = placeholder.BackColor = Color.White;
            Controls.Add(placeholder);
            Controls.Add(box);
            placeholder.Click += (s, e) => box.Focus();
            box.TextChanged += (s, e) => placeholder.Visible = box.Text.Length == 0;
        }

        /// <summary>
        /// BorderActive and Radius are only stored: the stub keeps a plain single-line border,
        /// while AntdUI draws the border with rounded corners and in this colour while the input
        /// has focus.
        /// </summary>
        public Color? BorderActive { get; set; }

        public int Radius { get; set; } = 6;

        public string PlaceholderText { get => placeholder.Text; set => placeholder.Text = value; }

        public bool UseSystemPasswordChar { get => box.UseSystemPasswordChar; set => box.UseSystemPasswordChar = value; }

        public override string Text { get => box.Text; set => box.Text = value; }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            box.SetBounds(6, Math.Max(0, (ClientSize.Height - box.Height) / 2), Math.Max(0, ClientSize.Width - 12), box.Height);
            placeholder.Bounds = box.Bounds;
        }
    }

    /// <summary>
    /// Pager: previous/next buttons, "current / pages", and with ShowSizeChanger a page-size box.
    /// Only the user's clicks raise ValueChanged; setting Current, PageSize or Total does not.
    /// </summary>
    public class Pagination : FlowLayoutPanel
    {
        public delegate void ValueEventHandler(int current, int total, int pageSize, int pageTotal);

        public delegate string PageEventHandler(int current, int total, int pageSize, int pageTotal);

        public event ValueEventHandler ValueChanged;

        /// <summary>Gives the text shown before the pager, e.g. "共12条记录".</summary>
        public event PageEventHandler ShowTotalChanged;

        private readonly System.Windows.Forms.Label totalLabel = new System.Windows.Forms.Label { AutoSize = true };
        private readonly System.Windows.Forms.Button prev = new System.Windows.Forms.Button { Text = "<", Width = 30 };
        private readonly System.Windows.Forms.Label pageLabel = new System.Windows.Forms.Label { AutoSize = true };
        private readonly System.Windows.Forms.Button next = new System.Windows.Forms.Button { Text = ">", Width = 30 };
        private readonly ComboBox sizeBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 80, Visible = false };
        private int current = 1, pageSize = 10, total;

        public Pagination()
        {
            WrapContents = false;
            foreach (Control c in new Control[] { totalLabel, prev, pageLabel, next, sizeBox })
            {
                c.Margin = new Padding(3, 4, 3, 0);
                Controls.Add(c);
            }
            foreach (var size in new[] { 10, 20, 30, 50 }) sizeBox.Items.Add(size + " 条/页");
            prev.Click += (s, e) => GoTo(current - 1, pageSize);
            next.Click += (s, e) => GoTo(current + 1, pageSize);
            sizeBox.SelectionChangeCommitted += (s, e) => GoTo(1, int.Parse(sizeBox.Text.Split(' ')[0]));
            UpdateView();
        }

        public int Current { get => current; set { current = value; UpdateView(); } }

        public int PageSize { get => pageSize; set { pageSize = value; UpdateView(); } }

        public int Total { get => total; set { total = value; UpdateView(); } }

        public bool ShowSizeChanger { get => sizeBox.Visible; set => sizeBox.Visible = value; }

        public int PageTotal => Math.Max(1, (total + pageSize - 1) / pageSize);

        private void GoTo(int page, int size)
        {
            pageSize = size;
            current = Math.Min(Math.Max(page, 1), PageTotal);
            UpdateView();
            ValueChanged?.Invoke(current, total, pageSize, PageTotal);
        }

        private void UpdateView()
        {
            pageLabel.Text = current + " / " + PageTotal;
            prev.Enabled = current > 1;
            next.Enabled = current < PageTotal;
            sizeBox.Text = pageSize + " 条/页";
            totalLabel.Text = ShowTotalChanged?.Invoke(current, total, pageSize, PageTotal) ?? string.Empty;
        }
    }

    /// <summary>A table column: Key is the record's property name shown in it.</summary>
    public class Column
    {
        public Column(string key, string title, ColumnAlign align = ColumnAlign.Left)
        {
            Key = key;
            Title = title;
            Align = align;
        }

        public string Key { get; set; }
        public string Title { get; set; }
        public ColumnAlign Align { get; set; }
        /// <summary>
        /// This flag is only stored and the grid never freezes a column for it, unlike AntdUI,
        /// which keeps a fixed column in place while the table scrolls sideways.
        /// </summary>
        public bool Fixed { get; set; }
    }

    /// <summary>A column of check boxes; each tick raises Table.CheckedChanged.</summary>
    public class ColumnCheck : Column
    {
        public ColumnCheck(string key) : base(key, string.Empty, ColumnAlign.Center) { }
    }

    /// <summary>
    /// A read-only grid of records (any type): each column shows the record's property named by
    /// its Key. rowIndex in CheckedChanged is the record's index in DataSource.
    /// </summary>
    public class Table : UserControl
    {
        public delegate void CheckEventHandler(object sender, bool value, object record, int rowIndex, int columnIndex);

        public event CheckEventHandler CheckedChanged;

        private readonly DataGridView grid = new DataGridView
        {
            Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
            AllowUserToResizeRows = false, RowHeadersVisible = false, BackgroundColor = Color.White,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
        };
        private Column[] columns = new Column[0];
        private readonly List<object> records = new List<object>();
        private object dataSource;

        public Table()
        {
            Controls.Add(grid);
            grid.CellClick += Grid_CellClick;
        }

        public Column[] Columns
        {
            get => columns;
            set
            {
                columns = value ?? new Column[0];
                grid.Columns.Clear();
                foreach (var column in columns)
                {
                    DataGridViewColumn gridColumn = column is ColumnCheck
                        ? new DataGridViewCheckBoxColumn { Width = 40, AutoSizeMode = DataGridViewAutoSizeColumnMode.None }
                        : new DataGridViewTextBoxColumn();
                    gridColumn.Name = column.Key;
                    gridColumn.HeaderText = column.Title;
                    gridColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
                    gridColumn.DefaultCellStyle.Alignment = column.Align == ColumnAlign.Center ? DataGridViewContentAlignment.MiddleCenter : DataGridViewContentAlignment.MiddleLeft;
                    grid.Columns.Add(gridColumn);
                }
                Fill();
            }
        }

        /// <summary>A list (IEnumerable) of records; null clears the rows.</summary>
        public object DataSource
        {
            get => dataSource;
            set
            {
                dataSource = value;
                Fill();
            }
        }

        private void Fill()
        {
            records.Clear();
            grid.Rows.Clear();
            if (dataSource is IEnumerable list)
            {
                foreach (var record in list) records.Add(record);
            }
            foreach (var record in records)
            {
                var cells = new object[columns.Length];
                for (int i = 0; i < columns.Length; i++)
                {
                    cells[i] = columns[i] is ColumnCheck ? (object)false : record?.GetType().GetProperty(columns[i].Key)?.GetValue(record);
                }
                grid.Rows.Add(cells);
            }
            grid.ClearSelection();
        }

        private void Grid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || !(columns[e.ColumnIndex] is ColumnCheck)) return;
            var cell = grid.Rows[e.RowIndex].Cells[e.ColumnIndex];
            var value = !(cell.Value is true);
            cell.Value = value;
            CheckedChanged?.Invoke(this, value, records[e.RowIndex], e.RowIndex, e.ColumnIndex);
        }
    }

    /// <summary>AntdUI's tooltip provider; the forms only create it.</summary>
    public class TooltipComponent : Component
    {
    }
}
