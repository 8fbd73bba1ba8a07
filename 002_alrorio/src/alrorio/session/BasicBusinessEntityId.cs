namespace alrorio.session
{
    /// <summary>
    /// The basic information a visitor follows; None is 0, so an unset kind reads as none.
    /// </summary>
    public enum BasicBusinessEntityId { None, News, QuickMessages, Documents, Events, SocialLinks }
}
