using System;

using Renci.SshNet.Common;

namespace Renci.SshNet
{
    /// <summary>
    /// Provides SSH authentication functionality.
    /// </summary>
    public abstract class AuthenticationMethod : IAuthenticationMethod
    {
        /// <summary>
        /// Gets the username.
        /// </summary>
        /// <value>
        /// The username.
        /// </value>
        public string Username { get; private set; }

        /// <summary>
        /// Gets the allowed authentications.
        /// </summary>
        /// <value>
        /// Allowed authentications or null if unknown.
        /// </value>
        public string[] AllowedAuthentications { get; protected set; }

        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public abstract string Name { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="AuthenticationMethod"/> class.
        /// </summary>
        /// <param name="username">Connection username.</param>
        /// <exception cref="ArgumentException"><paramref name="username"/> is <c>null</c> or contains whitespace.</exception>
        protected AuthenticationMethod(string username)
        {
            // A blank name is rejected here as well as null or whitespace, so every method
            // instance carries a usable username.
            if (username.IsNullOrWhiteSpace())
            {
                throw new ArgumentException("username");
            }

            this.Username = username;
        }

        /// <summary>
        /// Authenticates the specified session.
        /// </summary>
        /// <param name="session">The session.</param>
        /// <returns>The result of the authentication.</returns>
        public abstract AuthenticationResult Authenticate(Session session);

        #region IAuthenticationMethod Members
        /// <summary>
        /// Explicit interface implementation that forwards to the public overload; the cast means
        /// the session must be a concrete Session or an InvalidCastException is thrown.
        /// </summary>
        AuthenticationResult IAuthenticationMethod.Authenticate(ISession session)
        {
            return this.Authenticate((Session)session);
        }
        #endregion
    }
}
