using System;
using Galsavo.Packaging.Hgs;
using Xunit;

namespace Galsavo.Packaging.Hgs.Tests
{
    /// <summary>The text forms in which drawings store their transform, bounds and image origin.</summary>
    public class StructureTests
    {
        [Fact]
        public void FromString_WithTooFewValues_Throws()
        {
            Assert.Throws<ArgumentException>(() => Matrix.FromString("1, 0, 0, 1, 0"));
            Assert.Throws<ArgumentException>(() => Point.FromString("1"));
            Assert.Throws<ArgumentException>(() => Rect.FromString("1, 2, 3"));
        }
    }
}
