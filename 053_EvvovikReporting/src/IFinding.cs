namespace Evvovik.Reporting
{
    //
    // Summary:
    //     Provides information necessary to initialize report queries.
    public interface IFinding
    {
        // Summary:
        //     The finding ID.
        int ID { get; }
        //
        // Summary:
        //     The title
        string Title { get; }
        //
        // Summary:
        //     The region.
        string Regio { get; }
        //
        // Summary:
        //     A short description.
        string Description { get; }
        //
        // Summary:
        //     The reference.
        string Reference { get; }
        //
        // Summary:
        //     The radius enclosing the finding.
        double Radius { get; }
        //
        // Summary:
        //     The active workspace.
        Workspace ActiveWorkspace { get; }
    }
}
