/*
 * Carries the account username and password, set only by the constructor; FeedsRequestSender joins
 * them with a colon and Base64-encodes them into a Basic Authorization header.
 */
namespace ZuluFeedsSampleApp.Configuration
{
    public class FenbeTorAuthenticationInfo
    {
        public FenbeTorAuthenticationInfo(string zuluAccountUsername, string zuluAccountPassword)
        {
            ZuluAccountUsername = zuluAccountUsername;
            ZuluAccountPassword = zuluAccountPassword;
        }

        public string ZuluAccountUsername { get; private set; }
        public string ZuluAccountPassword { get; private set; }
    }
}
