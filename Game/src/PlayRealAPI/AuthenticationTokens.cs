using System;

namespace PlayRealAPI
{
    /// <summary>
    /// The tokens the server issued at sign-in: the access token goes with every call as a bearer
    /// token, the refresh token resumes the session on a later run.
    /// </summary>
    [Serializable]
    public class AuthenticationTokens
    {
        public string access_token;
        public string refresh_token;
    }
}
