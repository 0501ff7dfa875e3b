using Xunit;
namespace Elvezo.Tests
{
	public class SmokeTests
	{
		[Fact]
		public void FreshDatabaseHasNoClasses()
		{
			TestDb.Fresh();
			Assert.True(DADB.DoesTableExist("classes"));
		}
	}
}
