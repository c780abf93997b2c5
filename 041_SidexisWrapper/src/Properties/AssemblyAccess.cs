// The native half of this mixed assembly builds the FindingWrappers and the ImageServer it hands to
// a reporting module; the example and the tests do that part here.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("ReportingExample")]
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Reporting.Tests")]
