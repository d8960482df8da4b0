namespace GoogleMobileAds.Api
{
    // Gender of a user.
    public enum Gender
    {
        /// <summary>
        /// Unknown is the first member, so default(Gender) is Unknown.
        /// </summary>
        Unknown, // The user's gender is unknown.

        Male, // The user is male.

        Female, // The user is female.
    }
}
