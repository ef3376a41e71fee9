namespace OzDriverTester.Tests
{
}
