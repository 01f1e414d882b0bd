namespace AbacusAuth {
    
    
    /// <summary>
    /// PrintRetrievalJobs class.
    /// </summary>
    /// <remarks>
    /// Auto-generated partial class.
    /// </remarks>
    public partial class PrintRetrievalJobs {
    }
}
