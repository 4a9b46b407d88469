// Stand-in for Syncfusion Essential Studio Windows Forms (Grid.Grouping: GridGroupingControl): not
// served by NuGet here. The records show in an inner read-only DataGridView.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Syncfusion.Drawing;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms.Grid;

namespace Syncfusion.Windows.Forms
{
    public enum ColorStyles { Office2016White }
    public enum GridVisualStyles { Office2016White }
    public enum OfficeScrollBars { Office2016, Metro }
    public enum ScrollBarOffice2016ColorScheme { White }
}

namespace Syncfusion.Windows.Forms.Grid
{
    public enum GridShowCurrentCellBorder { GrayWhenLostFocus, HideAlways }

    public class GridCurrentCellActivatingEventArgs : EventArgs
    {
        /// <summary>
        /// 1-based field column; 0 is the row header.
        /// </summary>
        public int ColIndex { get; set; }
    }
}

namespace Syncfusion.Grouping
{
    public delegate void SelectedRecordsChangedEventHandler(object sender, SelectedRecordsChangedEventArgs e);

    public class SelectedRecordsChangedEventArgs : EventArgs
    {
    }

    /// <summary>
    /// One item of the grid's data source (a DataRowView for a BindingSource over a DataTable).
    /// </summary>
    public class Record
    {
        private readonly Table _table;

        internal Record(Table table, object item)
        {
            _table = table;
            Item = item;
        }

        internal object Item { get; }

        /// <summary>
        /// Value of any field of the source, hidden columns included.
        /// </summary>
        public object GetValue(string fieldName)
        {
            var property = TypeDescriptor.GetProperties(Item)[fieldName]
                           ?? throw new ArgumentException("No field " + fieldName, nameof(fieldName));
            return property.GetValue(Item);
        }

        public void SetCurrent() => _table.SetCurrent(Item);
    }

    /// <summary>
    /// The records as the data source lists them now (a BindingSource filter included) and the
    /// current one: null until a record is clicked or set current, and again after every rebind.
    /// </summary>
    public class Table
    {
        private readonly Func<object> _source;
        private object _current;

        internal Table(Func<object> source)
        {
            _source = source;
        }

        public Record CurrentRecord => _current == null ? null : new Record(this, _current);

        public IReadOnlyList<Record> Records =>
            (_source() == null ? new object[0] : ListBindingHelper.GetList(_source()) as IEnumerable ?? new object[0])
            .Cast<object>().Select(item => new Record(this, item)).ToList();

        /// <summary>
        /// Raised when another record (not none) becomes current.
        /// </summary>
        internal event EventHandler CurrentChanged;

        internal void SetCurrent(object item)
        {
            if (item == _current) return;
            _current = item;
            if (item != null) CurrentChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}

namespace Syncfusion.Windows.Forms.Grid.Grouping
{
    public delegate void GridTableControlCellClickEventHandler(object sender, GridTableControlCellClickEventArgs e);

    public delegate void GridTableControlCurrentCellActivatingEventHandler(object sender, GridTableControlCurrentCellActivatingEventArgs e);

    public class GridTableControlCellClickEventArgs : EventArgs
    {
    }

    public class GridTableControlCurrentCellActivatingEventArgs : EventArgs
    {
        internal GridTableControlCurrentCellActivatingEventArgs(int colIndex)
        {
            Inner = new GridCurrentCellActivatingEventArgs { ColIndex = colIndex };
        }

        public GridCurrentCellActivatingEventArgs Inner { get; }
    }

    public class GridStyleInfo
    {
        public BrushInfo Interior { get; set; }
        public Color TextColor { get; set; }
    }

    public class GridAppearance
    {
        public GridStyleInfo ColumnHeaderCell { get; } = new GridStyleInfo();
    }

    public class GridConditionalFormatAppearance
    {
        public GridStyleInfo AnyRecordFieldCell { get; } = new GridStyleInfo();
    }

    /// <summary>
    /// Records for which Expression (DataColumn expression syntax, e.g. "[flg_chat] = 'N'") holds
    /// get Appearance. A later format wins over an earlier one.
    /// </summary>
    public class GridConditionalFormatDescriptor
    {
        public string Name { get; set; }
        public string Expression { get; set; }
        public GridConditionalFormatAppearance Appearance { get; } = new GridConditionalFormatAppearance();
    }

    public class GridVisibleColumnDescriptor
    {
        public GridVisibleColumnDescriptor(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    /// <summary>
    /// A collection that tells its grid about every change.
    /// </summary>
    public class GridDescriptorCollection<T> : Collection<T>
    {
        private readonly Action _changed;

        internal GridDescriptorCollection(Action changed)
        {
            _changed = changed;
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            _changed();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            _changed();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            _changed();
        }
    }

    public class GridVisibleColumnDescriptorCollection : GridDescriptorCollection<GridVisibleColumnDescriptor>
    {
        internal GridVisibleColumnDescriptorCollection(Action changed) : base(changed)
        {
        }

        public void Remove(string name)
        {
            var column = this.FirstOrDefault(c => c.Name == name);
            if (column != null) Remove(column);
        }
    }

    public class GridTableOptions
    {
        public int CaptionRowHeight { get; set; } = 22;
        public int ColumnHeaderRowHeight { get; set; } = 22;
        public int RecordRowHeight { get; set; } = 22;
        public Color SelectionBackColor { get; set; } = SystemColors.Highlight;
        public Color SelectionTextColor { get; set; } = SystemColors.HighlightText;
    }

    public class GridTopLevelGroupOptions
    {
        public bool ShowColumnHeaders { get; set; } = true;
    }

    public class GridTableDescriptor
    {
        internal GridTableDescriptor(Action columnsChanged, Action formatsChanged)
        {
            VisibleColumns = new GridVisibleColumnDescriptorCollection(columnsChanged);
            ConditionalFormats = new GridDescriptorCollection<GridConditionalFormatDescriptor>(formatsChanged);
        }

        public bool AllowNew { get; set; } = true;
        public GridTableOptions TableOptions { get; } = new GridTableOptions();
        public GridVisibleColumnDescriptorCollection VisibleColumns { get; }
        public GridDescriptorCollection<GridConditionalFormatDescriptor> ConditionalFormats { get; }
    }

    /// <summary>
    /// The strip above the records that shows DragColumnHeaderText.
    /// </summary>
    public class GridGroupDropArea : Label
    {
        public string DragColumnHeaderText
        {
            get => Text;
            set => Text = value;
        }
    }

    /// <summary>
    /// Shows DataSource in a read-only grid of whole-record, single selection. Columns removed from
    /// TableDescriptor.VisibleColumns are left out; records matched by a conditional format get its
    /// text colour. The inner view is filled by hand on every change of the list (Mono's data
    /// binding of DataGridView loses track of filtered lists).
    /// </summary>
    public class GridGroupingControl : Control, ISupportInitialize
    {
        private readonly RecordView _view = new RecordView
        {
            Dock = DockStyle.Fill,
            ReadOnly = true,
            AllowUserToAddRows = false,
            AllowUserToDeleteRows = false,
            AllowUserToResizeRows = false,
            MultiSelect = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect,
            RowHeadersVisible = false,
            EnableHeadersVisualStyles = false
        };
        private object _dataSource;
        private IBindingList _list;
        private bool _showGroupDropArea;
        private Dictionary<DataRow, GridConditionalFormatDescriptor> _formatted;

        public GridGroupingControl()
        {
            GridGroupDropArea = new GridGroupDropArea
            {
                Dock = DockStyle.Top,
                Height = 30,
                Padding = new Padding(6, 0, 0, 0),
                TextAlign = ContentAlignment.MiddleLeft,
                ForeColor = Color.DimGray,
                BackColor = Color.WhiteSmoke,
                Visible = false
            };
            Controls.Add(_view);
            Controls.Add(GridGroupDropArea);
            TableDescriptor = new GridTableDescriptor(ApplyColumns, () =>
            {
                _formatted = null;
                _view.Invalidate();
            });
            Table = new Table(() => _dataSource);
            Table.CurrentChanged += (s, e) =>
            {
                _view.Invalidate();
                SelectedRecordsChanged?.Invoke(this, new SelectedRecordsChangedEventArgs());
            };

            // Only the user's clicks and keys choose a record, not the row the view selects by itself
            // after a fill. The view's own selection is not drawn: CellFormatting marks the current
            // record.
            _view.SelectionChanged += (s, e) =>
            {
                if (_view.ByUser && _view.CurrentRow != null) Table.SetCurrent(_view.CurrentRow.Tag);
            };
            _view.CellMouseDown += (s, e) =>
            {
                if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
                TableControlCurrentCellActivating?.Invoke(this, new GridTableControlCurrentCellActivatingEventArgs(e.ColumnIndex + 1));
                Table.SetCurrent(_view.Rows[e.RowIndex].Tag);
            };
            _view.CellDoubleClick += (s, e) =>
            {
                if (e.RowIndex >= 0) TableControlCellDoubleClick?.Invoke(this, new GridTableControlCellClickEventArgs());
            };
            _view.CellFormatting += (s, e) =>
            {
                if (e.RowIndex < 0) return;
                var item = _view.Rows[e.RowIndex].Tag;
                var current = item != null && SameItem(item, Table.CurrentRecord?.Item);
                var format = item is DataRowView view ? FormatOf(view.Row) : null;
                e.CellStyle.BackColor = e.CellStyle.SelectionBackColor = current ? TableOptions.SelectionBackColor : _view.DefaultCellStyle.BackColor;
                e.CellStyle.ForeColor = e.CellStyle.SelectionForeColor = format?.Appearance.AnyRecordFieldCell.TextColor
                                                                         ?? (current ? TableOptions.SelectionTextColor : _view.DefaultCellStyle.ForeColor);
            };
        }

        public event SelectedRecordsChangedEventHandler SelectedRecordsChanged;
        public event GridTableControlCellClickEventHandler TableControlCellDoubleClick;
        public event GridTableControlCurrentCellActivatingEventHandler TableControlCurrentCellActivating;

        /// <summary>
        /// Setting it (the same source again too) makes every field of the source visible.
        /// </summary>
        public object DataSource
        {
            get => _dataSource;
            set
            {
                if (_list != null) _list.ListChanged -= ListChanged;
                _dataSource = value;
                _list = value == null ? null : ListBindingHelper.GetList(value) as IBindingList;
                if (_list != null) _list.ListChanged += ListChanged;
                Table.SetCurrent(null);
                TableDescriptor.VisibleColumns.Clear();
                foreach (var property in Properties())
                    TableDescriptor.VisibleColumns.Add(new GridVisibleColumnDescriptor(property.Name));
                ApplyOptions();
                Fill();
            }
        }

        public Table Table { get; }
        public GridTableDescriptor TableDescriptor { get; }
        public GridTableOptions TableOptions { get; } = new GridTableOptions();
        public GridTopLevelGroupOptions TopLevelGroupOptions { get; } = new GridTopLevelGroupOptions();
        public GridAppearance Appearance { get; } = new GridAppearance();
        public GridGroupDropArea GridGroupDropArea { get; }

        public bool ShowGroupDropArea
        {
            get => _showGroupDropArea;
            set => GridGroupDropArea.Visible = _showGroupDropArea = value;
        }

        public BorderStyle BorderStyle
        {
            get => _view.BorderStyle;
            set => _view.BorderStyle = value;
        }

        public Color AlphaBlendSelectionColor { get; set; }
        public ColorStyles ColorStyles { get; set; }
        public OfficeScrollBars GridOfficeScrollBars { get; set; }
        public GridVisualStyles GridVisualStyles { get; set; }
        public ScrollBarOffice2016ColorScheme Office2016ScrollBarsColorScheme { get; set; }
        public GridShowCurrentCellBorder ShowCurrentCellBorderBehavior { get; set; }
        public bool UseRightToLeftCompatibleTextBox { get; set; }
        public string VersionInfo { get; set; }

        private PropertyDescriptor[] Properties() => _dataSource == null
            ? new PropertyDescriptor[0]
            : ListBindingHelper.GetListItemProperties(_dataSource).Cast<PropertyDescriptor>().ToArray();

        /// <summary>
        /// A current record that the list no longer shows (e.g. filtered out) stops being current.
        /// </summary>
        private void ListChanged(object sender, ListChangedEventArgs e)
        {
            var current = Table.CurrentRecord?.Item;
            if (current != null && !_list.Cast<object>().Any(item => SameItem(item, current))) Table.SetCurrent(null);
            Fill();
        }

        /// <summary>
        /// One row per record, its item kept in the row's Tag; one column per field of the source.
        /// </summary>
        private void Fill()
        {
            var properties = Properties();
            _view.ClearSelection();
            _view.Rows.Clear();
            if (!_view.Columns.Cast<DataGridViewColumn>().Select(c => c.Name).SequenceEqual(properties.Select(p => p.Name)))
            {
                _view.Columns.Clear();
                foreach (var property in properties)
                    _view.Columns.Add(new DataGridViewTextBoxColumn { Name = property.Name, HeaderText = property.Name });
            }
            foreach (var record in Table.Records)
            {
                var index = _view.Rows.Add(properties.Select(p => p.GetValue(record.Item)).ToArray());
                _view.Rows[index].Tag = record.Item;
            }
            _formatted = null;
            ApplyColumns();
            _view.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
        }

        /// <summary>
        /// A DataView may hand out a new DataRowView for the same row after a reset.
        /// </summary>
        private static bool SameItem(object a, object b) =>
            a == b || a is DataRowView x && b is DataRowView y && x.Row == y.Row;

        private void ApplyOptions()
        {
            var options = TableDescriptor.TableOptions;
            _view.BackgroundColor = BackColor;
            _view.AllowUserToAddRows = TableDescriptor.AllowNew;
            _view.ColumnHeadersVisible = TopLevelGroupOptions.ShowColumnHeaders;
            _view.ColumnHeadersHeight = Math.Max(4, options.ColumnHeaderRowHeight);
            _view.RowTemplate.Height = options.RecordRowHeight;
            _view.ColumnHeadersDefaultCellStyle.BackColor = Appearance.ColumnHeaderCell.Interior?.BackColor ?? SystemColors.Control;
        }

        private void ApplyColumns()
        {
            var visible = new HashSet<string>(TableDescriptor.VisibleColumns.Select(c => c.Name));
            foreach (DataGridViewColumn column in _view.Columns)
                column.Visible = visible.Contains(column.Name);
        }

        private GridConditionalFormatDescriptor FormatOf(DataRow row)
        {
            if (_formatted == null)
            {
                _formatted = new Dictionary<DataRow, GridConditionalFormatDescriptor>();
                foreach (var format in TableDescriptor.ConditionalFormats)
                {
                    try
                    {
                        foreach (var match in row.Table.Select(format.Expression)) _formatted[match] = format;
                    }
                    catch (InvalidExpressionException)
                    {
                        // An expression naming a missing column matches nothing.
                    }
                }
            }
            return _formatted.TryGetValue(row, out var found) ? found : null;
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            ApplyOptions();
        }
    }

    /// <summary>
    /// Tells whether a selection change comes from the user's mouse or keyboard.
    /// </summary>
    internal class RecordView : DataGridView
    {
        private int _userInput;

        internal bool ByUser => _userInput > 0;

        private T User<T>(Func<T> action)
        {
            _userInput++;
            try
            {
                return action();
            }
            finally
            {
                _userInput--;
            }
        }

        protected override void OnMouseDown(MouseEventArgs e) => User(() =>
        {
            base.OnMouseDown(e);
            return true;
        });

        protected override void OnKeyDown(KeyEventArgs e) => User(() =>
        {
            base.OnKeyDown(e);
            return true;
        });

        protected override bool ProcessDialogKey(Keys keyData) => User(() => base.ProcessDialogKey(keyData));

        protected override bool ProcessDataGridViewKey(KeyEventArgs e) => User(() => base.ProcessDataGridViewKey(e));
    }
}
