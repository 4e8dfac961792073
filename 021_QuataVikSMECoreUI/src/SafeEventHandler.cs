using System;
using System.Windows;
using QuataVik.SME.Core.UI.PersistableObject;

namespace QuataVik.SME.Core.UI
{
    /// <summary>
    /// Wraps an EventHandler with exception protection.
    /// Usage: event += new SafeEventHandler(OnDocumentChanged).Handler;
    /// </summary>
    public class SafeEventHandler<TEventArgs>
    {
        /// <summary>
        /// Handlers are wrapped so that an exception raised inside one is reported rather than
        /// escaping back into the event source.
        /// </summary>
        private readonly EventHandler<TEventArgs> _innerHandler;

        public SafeEventHandler(EventHandler<TEventArgs> eventHandler)
        {
            _innerHandler = eventHandler;
        }

        public void Handler(object sender, TEventArgs e)
        {
            try
            {
                _innerHandler(sender, e);
            }
            catch (Exception ex)
            {
                // Any exception from the wrapped handler is passed to the central error handler
                // and is not rethrown.
                Settings.ErrorHandler(ex, true);
            }
        }
    }

    /// <summary>
    /// Wraps an EventHandler with exception protection for document-related handlers.
    /// Standard documents participate in the loading process via IsLoadingDataToControls.
    /// </summary>
    public class SafeDocumentEventHandler<TEventArgs>
    {
        private readonly EventHandler<TEventArgs> _innerHandler;
        private readonly IPOWindow _poWindow;

        /// <summary>
        /// False by default, so the handler is skipped while the window is loading data into its
        /// controls. Setting it to true lets the handler run during loading as well.
        /// </summary>
        public bool HandleOnLoadingDocumentToControls { get; set; }

        /// <summary>
        /// Usage: event += new SafeDocumentEventHandler(OnDocumentChanged, this).Handler;
        /// </summary>
        public SafeDocumentEventHandler(EventHandler<TEventArgs> eventHandler, IPOWindow poWindow)
        {
            _innerHandler = eventHandler;
            _poWindow = poWindow;
            HandleOnLoadingDocumentToControls = false;
        }

        public void Handler(object sender, TEventArgs e)
        {
            try
            {
                // The loading check reads the window given at construction. A null window fails
                // here, and that failure also goes to the error handler.
                if (HandleOnLoadingDocumentToControls || !_poWindow.IsLoadingDataToControls)
                    _innerHandler(sender, e);
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex, true);
            }
        }
    }
}
