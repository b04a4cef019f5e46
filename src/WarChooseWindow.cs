public class WarChooseWindow : WindowBase
{
}
