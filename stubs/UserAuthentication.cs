// Stand-in for BRAVIREN.UserAuthentication (the sign-in service), which can't be had here: it answers one
// signed-in user.
namespace BRAVIREN.UserAuthentication.Codes
{
    public class User
    {
        public User(long id)
        {
            ID = id;
        }

        public long ID { get; }
    }

    public static class UserAuthentication
    {
        public static User CurrentUser { get; } = new User(1);
    }
}
