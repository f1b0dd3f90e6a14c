using Xunit;
namespace BrilaDex.Tests { public class Smoke { [Fact] public void Works() { Assert.True(true); } } }
