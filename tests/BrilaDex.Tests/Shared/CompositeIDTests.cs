using System.Collections.Generic;
using BrilaDex.GUI.Shared.Enumerations;
using BrilaDex.GUI.Shared.Models;
using Xunit;

namespace BrilaDex.Tests.Shared
{
    public class CompositeIDTests
    {
        [Fact]
        public void IdFromTheServerFindsTheControlOfItsTypeAndIndex()
        {
            var values = new Dictionary<CompositeID, double>
            {
                { PMID.AxisXCoordID, 1 },
                { new CompositeID(PMControlType.Button, 201), 2 }
            };

            // The server's copy carries the unit conversion flag; the id stays the same control
            Assert.Equal(1, values[new CompositeID(PMControlType.NumericProperty, 201, true)]);
            Assert.Equal(2, values[new CompositeID(PMControlType.Button, 201)]);
            Assert.False(values.ContainsKey(new CompositeID(PMControlType.Led, 201)));
            Assert.False(values.ContainsKey(new CompositeID(PMControlType.NumericProperty, 202)));
        }
    }
}
