public class User
{
    public string mainCardUid;
}
