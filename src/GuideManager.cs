// The tutorial's step, from the save; guideEvent shows the step's hint from the language table.
public class GuideManager
{
    public static GuideManager Instance = new GuideManager();
    int step;

    public bool isEqualStep(int step)
    {
        return this.step == step;
    }

    public void setStep(int step)
    {
        this.step = step;
    }

    public void nextGuide()
    {
        step++;
    }

    public void guideEvent()
    {
        UiManager.Instance.createMessageLintWindow(LanguageConfigManager.Instance.getLanguage(step.ToString()));
    }
}
