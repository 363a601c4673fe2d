using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class JobTests
{
    [Fact]
    public void HealthBarShowsValueOfMax()
    {
        PlayerLoop.objects.Clear();
        ProgressBar bar = new GameObject("HP bar").AddComponent<ProgressBar>();
        bar.progressBar = bar.gameObject.AddComponent<Image>();
        bar.txt = bar.gameObject.AddComponent<TextMeshProUGUI>();
        bar.setmax = 20;
        bar.setval = 17;
        PlayerLoop.Frame();
        Assert.Equal("17 / 20", bar.txt.text);
        Assert.Equal(0.85f, bar.progressBar.fillAmount);
    }
}
