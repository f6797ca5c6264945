namespace ElvaNex {
    /// <summary>
    ///   The strings of ElvaNex (MessageResource.resx), read through its ResourceManager.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class MessageResource {
        private static global::System.Resources.ResourceManager resourceMan;

        internal MessageResource() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    resourceMan = new global::System.Resources.ResourceManager("ElvaNex.MessageResource", typeof(MessageResource).Assembly);
                }
                return resourceMan;
            }
        }
    }
}
