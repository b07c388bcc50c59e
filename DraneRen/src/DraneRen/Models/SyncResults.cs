namespace DraneRen.Models
{
    /// <summary>
    /// Resultatkoder för en medlemssynk.
    /// </summary>
    internal enum SyncResults
    {
        /// <summary>
        /// Error when validating a customer with service.
        /// </summary>
        ValidationFailure,


        /// <summary>
        /// Avslutat jobb, alla saker lades upp.
        /// </summary>
        Add,


        /// <summary>
        /// Avslutat jobb, ändra.
        /// </summary>
        Edit,

        /// <summary>
        /// The members take implicit values starting at 0, so inserting a new one shifts every
        /// value after it.
        /// </summary>
        UpdateFailure,

        ParseFailure,


        /// <summary>
        /// Release the Visma services failed.
        /// </summary>
        ReleaseFailed,

        /// <summary>
        /// Värdet ska INTE läggas in p.g.a. att det är en upprepning.
        /// </summary>
        Duplicate,

       
        /// <summary>
        /// Återstående fält som passerat validering kan ej sparas till Administration.
        /// </summary>
        PassValidationButNotCommited
    }
}
