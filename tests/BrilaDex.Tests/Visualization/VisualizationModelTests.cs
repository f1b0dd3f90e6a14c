using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using VisualizationControl;
using VisualizationControl.Visualization.Deserialization.Structures;
using Xunit;

namespace BrilaDex.Tests.Visualization
{
    public class VisualizationModelTests
    {
        // Hands the data out in reads of at most 1000 bytes, as a network stream does, so records arrive split.
        class ChunkedStream : MemoryStream
        {
            public ChunkedStream(byte[] data) : base(data) { }

            public override int Read(byte[] buffer, int offset, int count) => base.Read(buffer, offset, Math.Min(count, 1000));
        }

        readonly MemoryStream bytes = new MemoryStream();
        readonly List<int> offsets = new List<int>();

        void Record(uint id, CurveBaseTypeID type, InterpType interp, params float[] values)
        {
            offsets.Add((int)bytes.Length);
            var w = new BinaryWriter(bytes);
            w.Write(id);
            w.Write((byte)type);
            w.Write((byte)interp);
            foreach (var v in values)
            {
                w.Write(v);
            }
        }

        void Line(uint id, float x0, float y0, float x1, float y1, InterpType interp = InterpType.INTERP_TYPE_FEED)
            => Record(id, CurveBaseTypeID.ITEM_LINEAR, interp, x0, y0, 0, x1, y1, 0);

        VisualizationModel Load()
        {
            var model = new VisualizationModel();
            model.Load(new ChunkedStream(bytes.ToArray()), CancellationToken.None);
            return model;
        }

        [Fact]
        public void LoadsRecordsAndFindsItemsByIdAndLineAcrossFragments()
        {
            // Lines 0, 2, 4 ... each of two items: a line, then a line, a spline or a half circle by turns.
            for (uint i = 0; i < 1500; i++)
            {
                Line(2 * i, i, 0, i + 0.5f, 0);
                if (i % 3 == 0)
                    Line(2 * i, i + 0.5f, 0, i + 1, 0);
                else if (i % 3 == 1)
                    Record(2 * i, CurveBaseTypeID.ITEM_SPLINE, InterpType.INTERP_TYPE_FEED, i + 0.5f, 0, 0, i + 1, 0, 0, i + 0.6f, 1, 0, i + 0.9f, 1, 0);
                else
                    Record(2 * i, CurveBaseTypeID.ITEM_CIRCLE, InterpType.INTERP_TYPE_FEED, i + 0.5f, 0, 0, i + 1, 0, 0, i + 0.75f, 0, 0, (float)Math.PI);
            }
            Assert.Contains(offsets, o => o < 65536 && o + 30 > 65536);
            bytes.Write(new byte[] { 7, 0, 0, 0, 0, 0, 0 }, 0, 7); // a record cut short stays out

            var model = Load();

            Assert.Equal(3000, model.Data.itemsLoaded);
            for (uint i = 0; i < 1500; i++)
            {
                var items = model.Tracks.FindAllItemsById((int)(2 * i)).OrderBy(x => x.num).ToList();
                Assert.Equal(new[] { 2 * i, 2 * i }, items.Select(x => x.ID));
                Assert.Equal(new[] { i, i + 0.5f }, items.Select(x => x.Start.x));
                var end = items[1].Point(1);
                Assert.Equal(i + 1, end.x, 3);
                Assert.Equal(0, end.y, 3);
            }
            Assert.Empty(model.Tracks.FindAllItemsById(3));

            Assert.True(model.Tracks.FindItemById(2183, out var next)); // a line with no item: the next line's first item
            Assert.Equal(2184, next.num);
            Assert.Equal(2184u, next.ID);
            Assert.False(model.Tracks.FindItemById(3000, out _));

            Assert.Equal(2 * 1234, model.FindNearestItem(1234.25f, 0.1f));
        }

        [Fact]
        public void SoftLimitsExceededOnlyWhenAPointLiesOutside()
        {
            Line(0, 0, 0, 10, 5);
            var model = Load();

            Assert.False(model.Exceeds(new float[] { 0, 10, 0, 5, -1, 1 }));
            Assert.True(model.Exceeds(new float[] { 0, 10, 0, 4.9f, -1, 1 }));
        }

        [Fact]
        public void PrecalculatesFirstSortedIndexOfEachId()
        {
            Line(3, 0, 0, 1, 0);
            Line(1, 1, 0, 2, 0);
            Line(3, 2, 0, 3, 0);
            Line(5, 3, 0, 4, 0);

            var tracks = Load().Tracks;

            Assert.Equal(new[] { -1, 0, -1, 1, -1, 3 }, tracks.idOffsets);
            Assert.Equal(new[] { 1, 3 }, new[] { tracks.numsArray[0], tracks.numsArray[3] });
            Assert.Equal(new[] { 0, 2 }, tracks.numsArray.Skip(1).Take(2).OrderBy(n => n));
        }

        [Fact]
        public void DetectsRasterSurfaceButNotContour()
        {
            Line(0, -5, -5, 0, 0, InterpType.INTERP_TYPE_TRAVERSE);
            for (uint row = 0; row < 12; row++)
            {
                for (int k = 0; k < 30; k++)
                {
                    float x0 = row % 2 == 0 ? k : 30 - k, x1 = row % 2 == 0 ? k + 1 : 29 - k;
                    Line(row, x0, row * 0.5f, x1, row * 0.5f);
                }
                Line(row, row % 2 == 0 ? 30 : 0, row * 0.5f, row % 2 == 0 ? 30 : 0, row * 0.5f + 0.5f);
            }
            var raster = Load().SurfaceInfo;
            Assert.True(raster.IsSurface);
            Assert.Equal(StructuresSurface.Orientation.Horizontal, raster.orientation);
            Assert.Equal(0.5f, raster.d, 3);

            bytes.SetLength(0);
            for (uint ring = 1; ring <= 12; ring++)
            {
                Record(ring, CurveBaseTypeID.ITEM_CIRCLE, InterpType.INTERP_TYPE_FEED, ring, 0, 0, ring, 0, 0, 0, 0, 0, (float)(2 * Math.PI));
            }
            Assert.False(Load().SurfaceInfo.IsSurface);
        }
    }
}
