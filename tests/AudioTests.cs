// Sound effects and background music.
public class AudioTests : SceneTest
{
    /// <summary>
    /// Builds a fresh clip that shares only its name with the scene's clips, so the sound lookups
    /// under test must go by name rather than by reference.
    /// </summary>
    static AudioClip Clip(string name) => new AudioClip { name = name };

    [Fact]
    public void OneShotPlaysAKnownClipOnceAtATime()
    {
        Load("game");
        AudioScript audio = AudioScript.Instance;
        Assert.Contains("Audio plays shot", Log(() => audio.PlaySound(Clip("shot"))));
        Assert.True(audio.oneShotSoundsSource.isPlaying);
        // A second request while the first shot is still sounding logs nothing, so a one-shot is
        // not restarted over itself.
        Assert.Equal("", Log(() => audio.PlaySound(Clip("shot"))));
        Assert.Contains("Can't find audioclip with name : boom", Log(() => audio.PlaySound(Clip("boom"))));
        Frames(20);
        Assert.False(audio.oneShotSoundsSource.isPlaying);

        Menu.Instance.MuteSound(true);
        // Once sound is muted through the menu, even a known clip is not played and nothing is
        // logged.
        Assert.Equal("", Log(() => audio.PlaySound(Clip("shot"))));
    }

    [Fact]
    public void LoopsPlayNowLaterOrByPostfixUntilStopped()
    {
        Load("game");
        AudioScript audio = AudioScript.Instance;
        // The 0.1 delay holds the loop back: the source is still silent four frames later and
        // sounding two frames after that.
        audio.PlayLoopSound(Clip("engine"), 0.1f);
        Frames(4);
        Assert.False(audio.loopSoundSource.isPlaying);
        Frames(2);
        Assert.True(audio.loopSoundSource.isPlaying);
        Frames(100);
        Assert.True(audio.loopSoundSource.isPlaying);
        Assert.Equal("engine", audio.loopSoundSource.clip.name);
        audio.StopLoopSound();
        Assert.False(audio.loopSoundSource.isPlaying);

        // A postfix puts the loop on its own object named after that postfix, and a zero delay
        // starts it at once.
        audio.PlayLoopSound(Clip("engine"), 0, "car");
        AudioSource car = Find("LoopSoundObject_car").audio;
        Assert.True(car.isPlaying);
        audio.SetLoopVolume(0.5f);
        Assert.Equal(0.5f, car.volume);
        audio.StopLoopSound("car");
        // The object is gone only after one more frame, so stopping a postfixed loop destroys its
        // object rather than just silencing it.
        Frames(1);
        Assert.Null(Find("LoopSoundObject_car"));

        audio.MuteSounds(true);
        Assert.All(audio.sources, s => Assert.True(s.mute));
        Menu.Instance.MuteSound(true);
        audio.PlayLoopSound(Clip("engine"));
        // With sound muted in the menu, a new loop is not started at all.
        Assert.False(audio.loopSoundSource.isPlaying);
    }

    [Fact]
    public void MusicPlaysThePlaylistAndOnePlayerIsKeptAcrossScenes()
    {
        Load("menu");
        MusicScript music = MusicScript.Instance;
        AudioSource source = music.GetComponent<AudioSource>();
        Assert.Equal("track1", source.clip.name);
        // The playlist advances by itself: 105 frames after the load, the second track is on the
        // source.
        Frames(105);
        Assert.Equal("track2", source.clip.name);

        Load("game");
        Assert.Same(music, MusicScript.Instance);
        // Loading the game scene leaves a single Music object, and the same player keeps its
        // current track.
        Assert.Single(Engine.objects, o => o.name == "Music");
        Assert.Equal("track2", source.clip.name);
        Frames(75);
        // Another 75 frames wrap the playlist back to the first track.
        Assert.Equal("track1", source.clip.name);

        music.musicPlayerMode = MusicPlayerMode.RandomPlay;
        Frames(100);
        Assert.True(source.isPlaying);
        Assert.Contains(source.clip, music.playlist);
    }
}
