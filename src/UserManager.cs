public class UserManager
{
    public static UserManager Instance = new UserManager();
    public User self = new User();
}
