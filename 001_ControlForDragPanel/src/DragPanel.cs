/*
 * Provides a templated content control that the user can drag around a parent Canvas by its title
 * text or banner rectangle, with a header toggle that shows or collapses a tooltip area. Three
 * dependency properties drive the template parts: changing Title rewrites the "title" run,
 * changing ContentHeight resizes several named parts, and changing IsShowContent swaps the flag
 * glyph and the tooltip visibility. Template parts are looked up by name in OnApplyTemplate and
 * again in every helper, so the helpers do nothing useful until the template has been applied.
 * Dragging is held in per-instance offset fields shared by both drag handles.
 */
namespace ControlForDragPanel
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Shapes;
    using System.Windows.Input;

    public class DragPanel : ContentControl
    {
        /// <summary>
        /// Defaults to "Instructions"; a change before the template exists reaches
        /// OnTextChangedCallBack, finds no "title" part and is swallowed, which is why
        /// OnApplyTemplate copies Title in again.
        /// </summary>
        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register(
            "Title",
            typeof(string),
            typeof(DragPanel),
            new PropertyMetadata("Instructions", new PropertyChangedCallback(TitleChangedCallBack)));

        /// <summary>
        /// Height in pixels for the content area, default 130, applied through SetContentHeight.
        /// </summary>
        public static readonly DependencyProperty ContentHeightProperty = DependencyProperty.Register(
            "ContentHeight",
            typeof(double),
            typeof(DragPanel),
            new PropertyMetadata((double)130, new PropertyChangedCallback(ContentHeightChangedCallBack)));

        /// <summary>
        /// Defaults to false; a change runs ShowOrHideControl, so the header glyph and tooltip
        /// follow the value.
        /// </summary>
        public static readonly DependencyProperty IsShowContentProperty = DependencyProperty.Register(
            "IsShowContent",
            typeof(Boolean),
            typeof(DragPanel),
            new PropertyMetadata(false, new PropertyChangedCallback(IsShowContentChangedCallBack)));

        /// <summary>
        /// Each DragPanel keeps its own drag state. The constructor resets isDrawing.
        /// </summary>
        private double xOffset = 0;
        /// <summary>
        /// Offsets between the pointer and the control's Canvas.Left/Top at mouse down, kept so the
        /// control does not jump to put its corner under the pointer.
        /// </summary>
        private double yOffset = 0;                                             

        private bool isDrawing;

        public DragPanel()
        {
            this.DefaultStyleKey = typeof(DragPanel);

            isDrawing = false;
        }

        #region Methods
        
        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        public double ContentHeight
        {
            get { return (double)GetValue(ContentHeightProperty); }
            set { SetValue(ContentHeightProperty, value); }
        }

        public bool IsShowContent
        {
            get { return (bool)GetValue(IsShowContentProperty); }
            set { SetValue(IsShowContentProperty, value); }
        }

        #endregion
        
        #region Override Method
        
        /// <summary>
        /// Hooks drag and toggle handlers to named template parts; a missing or mistyped part
        /// throws inside the try, the empty catch hides it, and every step after that part is
        /// skipped.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            try
            {
                Rectangle bannar     = GetTemplateChild("Bannar") as Rectangle;

                TextBlock titleContainer = GetTemplateChild("TitleContainer") as TextBlock;
                titleContainer.MouseLeftButtonDown += new MouseButtonEventHandler( titleContainer_MouseLeftButtonDown );
                titleContainer.MouseLeftButtonUp   += new MouseButtonEventHandler( titleContainer_MouseLeftButtonUp );
                titleContainer.MouseMove           += new MouseEventHandler( titleContainer_MouseMove);

                bannar.MouseLeftButtonDown += new MouseButtonEventHandler( bannar_MouseLeftButtonDown );
                bannar.MouseLeftButtonUp   += new MouseButtonEventHandler( bannar_MouseLeftButtonUp );
                bannar.MouseMove           += new MouseEventHandler( bannar_MouseMove);

                (GetTemplateChild("title") as Run).Text = Title;

                TextBlock autoExpand = GetTemplateChild("AutoExpand") as TextBlock;
                autoExpand.MouseLeftButtonDown += new MouseButtonEventHandler(autoExpand_MouseLeftButtonDown);
                
                // Both helpers are called directly because no property change has happened yet to
                // trigger their callbacks; setting IsShowContent to false afterwards only fires
                // the callback when the value was true.
                SetContentHeight();
                ShowOrHideControl();
                IsShowContent = false;
            }
            catch { }
        }

        #endregion
        
        #region Event Handlers and Callbacks                

        /// <summary>
        /// Toggling IsShowContent rather than the visuals lets the property callback update the
        /// flag and tooltip in one place.
        /// </summary>
        private void autoExpand_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (IsShowContent)
            {
                IsShowContent = false;
            }
            else
            {
                IsShowContent = true;
            }
        }

        /// <summary>
        /// Capturing the mouse keeps MouseMove and MouseLeftButtonUp arriving at this element even
        /// when the pointer leaves it during a fast drag.
        /// </summary>
        private void titleContainer_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            TextBlock titleContainer = sender as TextBlock;
            titleContainer.CaptureMouse();

            isDrawing = true;

            try
            {
                // GetPosition(null) is relative to the root visual. For example, pointer at (150,
                // 80) with Left 100 and Top 50 gives offsets 50 and 30.
                Point mousePoint = e.GetPosition(null);
                xOffset = mousePoint.X - (Double)GetValue(Canvas.LeftProperty);
                yOffset = mousePoint.Y - (Double)GetValue(Canvas.TopProperty);

            }
            catch { }
        }

        /// <summary>
        /// Moves only while a drag started on this control; continuing the example, pointer at
        /// (170, 95) sets Left 120 and Top 65.
        /// </summary>
        private void titleContainer_MouseMove(object sender, MouseEventArgs e)
        {
            if (isDrawing)
            {
                try
                {
                    Point mousePoint = e.GetPosition(null);
                    // Canvas.Left and Canvas.Top move the control only when its parent is a
                    // Canvas.
                    this.SetValue(Canvas.LeftProperty, mousePoint.X - xOffset);
                    this.SetValue(Canvas.TopProperty, mousePoint.Y - yOffset);
                }
                catch { }
            }
        }

        /// <summary>
        /// Releasing capture and clearing isDrawing ends the drag so later moves without a pressed
        /// button are ignored.
        /// </summary>
        private void titleContainer_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            TextBlock titleContainer = sender as TextBlock;
            titleContainer.ReleaseMouseCapture();

            isDrawing = false;
        }

        /// <summary>
        /// Same drag start as the title container, sharing isDrawing and the offsets, so either
        /// handle can begin a drag.
        /// </summary>
        private void bannar_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Rectangle bannar = sender as Rectangle;
            bannar.CaptureMouse();

            isDrawing = true;

            try
            {
                Point mousePoint = e.GetPosition(null);
                xOffset = mousePoint.X - (Double)GetValue(Canvas.LeftProperty);
                yOffset = mousePoint.Y - (Double)GetValue(Canvas.TopProperty);

            }
            catch { }
        }

        private void bannar_MouseMove(object sender, MouseEventArgs e)
        {
            if (isDrawing)
            {
                try
                {
                    Point mousePoint = e.GetPosition(null);
                    this.SetValue(Canvas.LeftProperty, mousePoint.X - xOffset);
                    this.SetValue(Canvas.TopProperty, mousePoint.Y - yOffset);
                }
                catch { }
            }
        }

        /// <summary>
        /// Ends a banner drag the same way the title handler does.
        /// </summary>
        private void bannar_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Rectangle bannar = sender as Rectangle;
            bannar.ReleaseMouseCapture();

            isDrawing = false;
        }

        /// <summary>
        /// Static callback required by PropertyMetadata; it forwards to the instance that changed.
        /// </summary>
        private static void TitleChangedCallBack(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            (obj as DragPanel).OnTextChangedCallBack(e);
        }

        private void OnTextChangedCallBack(DependencyPropertyChangedEventArgs e)
        {
            try
            {
                (GetTemplateChild("title") as Run).Text = e.NewValue.ToString();
            }
            catch { }
        }

        private static void ContentHeightChangedCallBack(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            (obj as DragPanel).OnContentHeightChangedCallBack(e);
        }

        private void OnContentHeightChangedCallBack(DependencyPropertyChangedEventArgs e)
        {
            SetContentHeight();
        }

        private static void IsShowContentChangedCallBack(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            (obj as DragPanel).OnIsShowContentChangedCallBack(e);
        }

        private void OnIsShowContentChangedCallBack(DependencyPropertyChangedEventArgs e)
        {
            ShowOrHideControl();
        }

        #endregion
        #region Helper Method

        /// <summary>
        /// Places the bottom parts 20 pixels above the content height (130 gives Top 110) and sizes
        /// the content, group rectangle and tooltip container to ContentHeight; a missing part
        /// stops the remaining assignments.
        /// </summary>
        private void SetContentHeight()
        {
            try
            {
                Canvas content = GetTemplateChild("Content") as Canvas;
                Rectangle groupCanvas = GetTemplateChild("GroupCanvas") as Rectangle;
                Canvas tooltipContainer = GetTemplateChild("TooltipContainer") as Canvas;
                
                Rectangle backHeight = GetTemplateChild("Bottom") as Rectangle;
                Rectangle backLine = GetTemplateChild("BottomLine") as Rectangle;
                backHeight.SetValue(Canvas.TopProperty, ContentHeight - 20);
                backLine.SetValue(Canvas.TopProperty, ContentHeight - 20);
                content.Height = ContentHeight;
                groupCanvas.Height = ContentHeight;
                tooltipContainer.Height = ContentHeight;
            }
            catch { }
        }

        /// <summary>
        /// When IsShowContent is false the flag shows "+" and TooltipContainer is visible; when
        /// true the flag shows "?" and the container is collapsed, removing it from layout.
        /// </summary>
        private void ShowOrHideControl()
        {
            try
            {
                Run flag = GetTemplateChild("Flag") as Run;
                Canvas tooltipContainer = GetTemplateChild("TooltipContainer") as Canvas;

                if (IsShowContent == false)
                {
                    flag.Text = "+";
                    tooltipContainer.Visibility = Visibility.Visible;
                }
                else
                {
                    flag.Text = "?";
                    tooltipContainer.Visibility = Visibility.Collapsed;
                }
            }
            catch { }
        }

        #endregion
    }
}
