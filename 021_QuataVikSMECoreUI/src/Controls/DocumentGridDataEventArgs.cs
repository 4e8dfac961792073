using System;
using QuataVik.SME.Core.UI.DataViews;
using System.Windows;
using System.Windows.Threading;

namespace QuataVik.SME.Core.UI.Controls;

/// <summary>
/// Событие вызывается перед удалением
/// </summary>
public class DocumentGridDeletingRowEventArgs(DocumentGridControl documentGrid, int rowHandle) : EventArgs
{
    /// <summary>
    /// A handler sets Cancel to true to stop the row from being deleted.
    /// </summary>
    public DocumentGridControl DocumentGrid { get; set; } = documentGrid;
    public int RowHandle { get; set; } = rowHandle;
    public bool Cancel { get; set; } = false;
}

/// <summary>
/// Событие вызывается перед дублированием 
/// </summary>
public class DocumentGridDuplicatingRowEventArgs(DocumentGridControl documentGrid, int rowHandle) : EventArgs
{
    public DocumentGridControl DocumentGrid { get; set; } = documentGrid;
    public int RowHandle { get; set; } = rowHandle;
    /// <summary>
    /// -1 until a handler supplies the number for the duplicated row.
    /// </summary>
    public int NewRowNumber { get; set; } = -1;
}

/// <summary>
/// Событие вызывается перед вызовом редактирования строки
/// </summary>
public class DocumentGridEditingRowEventArgs(DocumentGridControl documentGrid, int rowHandle, bool allowEdit) : EventArgs
{
    public DocumentGridControl DocumentGrid { get; set; } = documentGrid;
    public int RowHandle { get; set; } = rowHandle;
    /// <summary>
    /// AllowEdit starts as the value passed in, and a handler can change it to stop the edit.
    /// RowEdited starts false and is for a handler to set.
    /// </summary>
    public bool AllowEdit { get; set; } = allowEdit;
    public bool RowEdited { get; set; } = false;
}

/// <summary>
/// Событие вызывается перед добавлением строки
/// </summary>
public class DocumentGridAddingRowEventArgs(DocumentGridControl documentGrid) : EventArgs
{
    public DocumentGridControl DocumentGrid { get; set; } = documentGrid;
    /// <summary>
    /// -1 means no row number has been supplied. FocusColumnIndex is only meaningful when
    /// FocusFirstColumn is false.
    /// </summary>
    public int RowNumber { get; set; } = -1;
    public bool FocusFirstColumn { get; set; } = true;
    public int FocusColumnIndex { get; set; } = 0;
}

/// <summary>
/// Событие вызывается при нажатии кнопки в редакторе DocumentGridDropDownEdit, до показа модального
/// </summary>
public class DocumentGridClickDropDownEventArgs : EventArgs
{
    /// <summary>
    /// Грид
    /// </summary>
    public DocumentGridControl? Grid { get; set; }
    /// <summary>
    /// Хэндл строки
    /// </summary>
    public int RowHandle { get; set; } = -1;
    /// <summary>
    /// Колонка  
    /// </summary>
    public DocumentGridColumn? Column { get; set; }
    /// <summary>
    /// Левая граница для расчета позиции окна
    /// </summary>
    public double Left { get; set; } = -1;
    /// <summary>
    /// Верхняя граница для расчета позиции окна
    /// </summary>
    public double Top { get; set; } = -1;
    /// <summary>
    /// Текущее значение редактора
    /// </summary>
    public string? Value { get; set; }
    /// <summary>
    /// Новое значение редактора
    /// </summary>
    public string? NewValue { get; set; }
    /// <summary>
    /// Окно владелец модального окна
    /// </summary>
    public Window? Owner { get; set; }
    /// <summary>
    /// Делегат внешнего обработчика события смены строки модального окна
    /// </summary>
    public ModalBrowserWindow.ModalBrowserRowChangedDelegate? RowChangedDelegate { get; set; }
    /// <summary>
    /// Нажата кнопка "вверх"
    /// </summary>
    public bool UpClick { get; set; } = false;
}

/// <summary>
/// Событие вызывается при после закрытия модального окна, в котором обрабатывается значение редактора, перед показом нового модального окна
/// </summary>
public class DocumentGridDropDownEditedEventArgs : EventArgs
{
    /// <summary>
    /// Грид
    /// </summary>
    public DocumentGridControl? Grid { get; set; }
    /// <summary>
    /// Хэндл строки
    /// </summary>
    public int RowHandle { get; set; } = -1;
    /// <summary>
    /// Колонка  
    /// </summary>
    public DocumentGridColumn? Column { get; set; }
    /// <summary>
    /// Значение редактора после внешнего обработчика. При пустом значении за него отвечает грид
    /// </summary>
    public string? Value { get; set; }
    /// <summary>
    /// Комментарий, в случае выхода из окна с кнопкой "Назад"
    /// </summary>
    public string? Comment { get; set; }
    /// <summary>
    /// Окно владелец модального окна
    /// </summary>
    public Window? Owner { get; set; }
    /// <summary>
    /// Делегат внешнего обработчика события смены строки модального окна
    /// </summary>
    public ModalBrowserWindow.ModalBrowserRowChangedDelegate? RowChangedDelegate { get; set; }
}

/// <summary>
/// Событие вызывается перед вставкой строки
/// </summary>
public class DocumentGridInsertingRowEventArgs(DocumentGridControl documentGrid, int rowHandle, bool isDuplicate) : EventArgs
{
    public DocumentGridControl DocumentGrid { get; set; } = documentGrid;
    public int RowHandle { get; set; } = rowHandle;
    public bool IsDuplicate { get; set; } = isDuplicate;
    /// <summary>
    /// true means the first column is focused after the insert. A handler can set false to leave
    /// focus elsewhere.
    /// </summary>
    public bool FocusFirstColumn { get; set; } = true;
}

/// <summary>
/// Событие вызывается перед перемещением строки вверх (вниз)
/// </summary>
public class DocumentGridMovingRowUpOrDownEventArgs(DocumentGridControl documentGrid, int rowHandle) : EventArgs
{
    public DocumentGridControl DocumentGrid { get; set; } = documentGrid;
    public int RowHandle { get; set; } = rowHandle;
}

/// <summary>
/// Carries the grid and row handle for supplying data to an unbound column. It has no value
/// property, so any result has to go through DocumentGrid.
/// </summary>
public class DocumentGridCustomUnboundColumnDataEventArgs(DocumentGridControl documentGrid, int rowHandle) : EventArgs
{
    public DocumentGridControl DocumentGrid { get; set; } = documentGrid;
    public int RowHandle { get; set; } = rowHandle;
}
