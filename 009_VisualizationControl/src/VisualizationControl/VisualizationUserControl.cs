using System;
using System.IO;
using System.Threading;
using System.Windows.Controls;
using System.Windows.Forms.Integration;
using VisualizationControl.Visualization.Deserialization.Structures;

namespace VisualizationControl
{
    public delegate void RenderingInitializedEventHandler();

    public enum SurfaceMode
    {
        Surface,
        Net,
    }

    /// <summary>
    /// The toolpath preview: it loads the model, keeps the camera and the view settings, and hosts the rendering surface.
    /// </summary>
    public class VisualizationUserControl : UserControl
    {
        public enum VisualizationQuality
        {
            Low,
            Medium,
            High,
        }

        public event Action<uint> RenderingItemSelected;
        public event Action<Stream> RenderingDataLoaded;
        public event Action<bool> RenderingFollowPathChanged;
        public event Action RenderingOutofMemoryRaised;
        event RenderingInitializedEventHandler renderingInitialized;

        readonly OptimizedControl optimizedControl = new OptimizedControl();
        VisualizationModel model = new VisualizationModel();
        CancellationTokenSource loadCancellation = new CancellationTokenSource();

        // Camera: pan (fractions of the view), rotation (degrees), zoom factor.
        float translateX, translateY, rotateX, rotateY, rotateZ, zoom = 1;

        // What the renderer draws.
        int currentItem = -1;
        float[] currentCoordinates = new float[3];
        float[] limits;
        SurfaceMode surfaceMode;
        VisualizationQuality quality;
        bool showNet, showStarPoint, showCrosshair, followPath, plasmaMode, itemSelectionEnabled, gCodeExecuting;

        public int RemovableIsltPaths { get; set; }

        public VisualizationUserControl()
        {
            Content = new WindowsFormsHost { Child = optimizedControl };
            optimizedControl.HandleCreated += (s, e) => renderingInitialized?.Invoke();
            optimizedControl.MouseClick += (s, e) => SelectItemAt(e.X, e.Y);
        }

        public void SubscribeRenderingInitialized(RenderingInitializedEventHandler handler)
        {
            renderingInitialized += handler;
            if (optimizedControl.IsHandleCreated)
            {
                handler();
            }
        }

        /// <summary>
        /// Reads the toolpath stream to its end (the view shows it while it arrives), then raises RenderingDataLoaded.
        /// </summary>
        public void LoadModel(Stream stream)
        {
            var cancellation = loadCancellation = new CancellationTokenSource();
            var loading = model = new VisualizationModel();
            try
            {
                loading.Load(stream, cancellation.Token);
            }
            catch (OutOfMemoryException)
            {
                model = new VisualizationModel();
                RenderingOutofMemoryRaised?.Invoke();
                return;
            }
            if (!cancellation.IsCancellationRequested)
            {
                RenderingDataLoaded?.Invoke(stream);
            }
        }

        public void CancelLoadModel()
        {
            loadCancellation.Cancel();
            model = new VisualizationModel();
            currentItem = -1;
        }

        public void SetCurrentItem(uint id)
        {
            var tracks = model.Tracks;
            if (tracks.idOffsets != null && tracks.FindItemById((int)id, out CmdTrajectory item))
            {
                currentItem = item.num;
            }
        }

        void SelectItemAt(int x, int y)
        {
            var m = model;
            if (!itemSelectionEnabled || m.Bounds == null)
            {
                return;
            }
            // Top view of the model's XY bounds, panned and zoomed as the camera says.
            float fx = (x / (float)optimizedControl.Width - 0.5f) / zoom - translateX;
            float fy = (0.5f - y / (float)optimizedControl.Height) / zoom - translateY;
            int num = m.FindNearestItem((m.Bounds[0] + m.Bounds[2]) / 2 + fx * (m.Bounds[2] - m.Bounds[0]), (m.Bounds[1] + m.Bounds[3]) / 2 + fy * (m.Bounds[3] - m.Bounds[1]));
            if (num >= 0)
            {
                RenderingItemSelected?.Invoke(new CmdTrajectory(num).ID);
            }
        }

        public void TranslateX(float delta)
        {
            translateX += delta;
            StopFollowPath();
        }

        public void TranslateY(float delta)
        {
            translateY += delta;
            StopFollowPath();
        }

        void StopFollowPath()
        {
            if (followPath)
            {
                followPath = false;
                RenderingFollowPathChanged?.Invoke(false);
            }
        }

        public void RotateX(float degrees) => rotateX += degrees;

        public void RotateY(float degrees) => rotateY += degrees;

        public void RotateZ(float degrees) => rotateZ += degrees;

        public void Zoom(float delta) => zoom *= 1 + delta;

        public void ResetPosition() => SetView(0, 0, 0);

        public void ResetPositionRight() => SetView(-90, 0, -90);

        public void ResetPositionForward() => SetView(-90, 0, 0);

        public void ResetPositionPerspective() => SetView(-60, 0, -45);

        void SetView(float x, float y, float z)
        {
            rotateX = x;
            rotateY = y;
            rotateZ = z;
            translateX = translateY = 0;
            zoom = 1;
        }

        public void ApplyTheme(ThemesManager.Theme theme) => ThemesManager.ApplyTheme(theme, optimizedControl, this);

        public void SetCurrentLimits(float xMin, float xMax, float yMin, float yMax, float zMin, float zMax) => limits = new[] { xMin, xMax, yMin, yMax, zMin, zMax };

        public void SetLimitsDisabled() => limits = null;

        public bool AreSoftLimitsExceeded() => limits != null && model.Exceeds(limits);

        public void SetCurrentCoordinates(float x, float y, float z) => currentCoordinates = new[] { x, y, z };

        public void SetSurfaceMode(SurfaceMode mode) => surfaceMode = mode;

        public void SetShowNet(bool show) => showNet = show;

        public void SetShowStarPoint(bool show) => showStarPoint = show;

        public void SetShowCrosshair(bool show) => showCrosshair = show;

        public void SetFollowPath(bool follow) => followPath = follow;

        public void SetPlasmaMode(bool plasma) => plasmaMode = plasma;

        public void SetVisualizationQuality(VisualizationQuality quality) => this.quality = quality;

        public void SetItemSelectionEnabled(bool enabled) => itemSelectionEnabled = enabled;

        public void SetGCodeExecuting(bool executing) => gCodeExecuting = executing;
    }
}
