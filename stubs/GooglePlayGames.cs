// Stand-in for the GooglePlayGames plug-in (a sign-in service). setting_sys.cs imports the
// namespace and calls nothing of it, so it is the namespace only.
namespace GooglePlayGames { }
