/*
 * Draws a collection of text labels at graph coordinates, each mapped to pixels through the
 * scaling transform and pushed back inside the right and bottom edges. The labels do not redraw on
 * their own. Instead, each CollectionChanged event flips a bool dependency property marked
 * AffectsRender, which invalidates rendering. Dispose removes the collection subscription.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Rendalor.SELNOVAN.CombiView.Graph;
using Rendalor.SELNOVAN.CombiView.UI;
namespace Rendalor.SELNOVAN.CombiView.Viewer.Graphs
{
    class GraphLabels: ScaledVisualFrameworkElement, IDisposable
    {
        #region DependencyProperties
        // we need to create a dependency property on some element (our custom plot panel) in order to
        // get framework updates when the value changes. This is the custom "hack" we invented in order to
        // get proper re-draws of the plotting panel when the property value changes (i.e. the collection changes).
        public static readonly DependencyProperty UpdateLabelsToggleProperty =
            DependencyProperty.Register(
            "UpdateLabels", typeof(bool), typeof(GraphLabels),
            new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender));
        /// <summary>
        /// The stored value itself means nothing. Only flipping it matters, since each flip changes
        /// the property and so triggers a redraw.
        /// </summary>
        private bool UpdateToggleLabels
        {
            get { return (bool)GetValue(UpdateLabelsToggleProperty); }
            set { SetValue(UpdateLabelsToggleProperty, value); }
        }
        #endregion

        private ReadOnlyObservableCollection<GraphLabelInfo> graphLabelInfos;
        public GraphLabels(
            GraphSize graphSize,
            ReadOnlyObservableCollection<GraphLabelInfo> graphLabelInfos) : base(graphSize)
        {
            // ReadOnlyObservableCollection exposes CollectionChanged publicly only through
            // INotifyCollectionChanged, hence the casts here and in Dispose.
            this.graphLabelInfos = graphLabelInfos;
            ((INotifyCollectionChanged)this.graphLabelInfos).CollectionChanged += GraphLabelCollectionChanged;
        }
        #region DisposablePattern
        private bool disposed;
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    ((INotifyCollectionChanged)this.graphLabelInfos).CollectionChanged -= GraphLabelCollectionChanged;
                }
                disposed = true;
            }
        }
        #endregion
        /// <summary>
        /// The empty body replaces the base class's resize handling.
        /// </summary>
        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            
        }

        protected override void OnRender(DrawingContext dc)
        {
            base.OnRender(dc);
            DrawLabels(dc);
        }
        private void GraphLabelCollectionChanged(Object sender, NotifyCollectionChangedEventArgs e)
        {
            // Flipping the value guarantees a change on every event, so each add, remove or reset
            // causes exactly one invalidation.
            this.UpdateToggleLabels = !this.UpdateToggleLabels;
        }

        private void DrawLabels(DrawingContext dc)
        {
            // Built once per render and applied to every label's Position.
            Transform transformGroup = GetTransformGroup(new Size(this.RenderSize.Width, this.RenderSize.Height));
            foreach (GraphLabelInfo graphLabelInfo in this.graphLabelInfos)
            {
                Point position = transformGroup.Transform(graphLabelInfo.Position);

                // Only overflow to the right and bottom is corrected. With ActualWidth 200, text
                // width 50 and a mapped X of 180, X becomes 150. Labels past the left or top edge
                // are drawn as they are.
                if (position.X + graphLabelInfo.FormattedText.Width > this.ActualWidth)
                {
                    position.X = this.ActualWidth - graphLabelInfo.FormattedText.Width;
                }

                if (position.Y + graphLabelInfo.FormattedText.Height > this.ActualHeight)
                {
                    position.Y = this.ActualHeight - graphLabelInfo.FormattedText.Height;
                }

                dc.DrawText(graphLabelInfo.FormattedText, position);
            }
        }
    }
}
