using System;
using System.Reflection;
using Xunit.Sdk;

[assembly: Tests.FinalizeBetweenTests]

namespace Tests
{
  /// <summary>
  /// Before each test, the fonts that the last test's views left are finalized while no view is
  /// being made: Mono's libgdiplus can free a font family twice when its finalizer thread deletes
  /// fonts while the UI thread creates them (seen as a test host abort at a plug-in's start).
  /// </summary>
  public class FinalizeBetweenTestsAttribute : BeforeAfterTestAttribute
  {
    public override void Before(MethodInfo methodUnderTest)
    {
      GC.Collect();
      GC.WaitForPendingFinalizers();
    }
  }
}
