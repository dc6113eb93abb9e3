// Stand-in for Unity's scene loading: the host says how many scenes there are and how each is built.
using System;

namespace UnityEngine.SceneManagement;

public struct Scene
{
    public int buildIndex;
}

public static class SceneManager
{
    public static int sceneCountInBuildSettings;
    /// <summary>Set by the host: fills the emptied scene with the objects of that build index.</summary>
    public static Action<int> build;
    static Scene active;

    public static Scene GetActiveScene()
    {
        return active;
    }

    public static void LoadScene(int sceneBuildIndex)
    {
        Host.objects.Clear();
        active.buildIndex = sceneBuildIndex;
        build(sceneBuildIndex);
    }
}
