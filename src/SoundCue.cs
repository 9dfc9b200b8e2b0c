using System;
using Microsoft.Xna.Framework.Audio;

/// <summary>
/// Holds one sound effect with its volume, pitch, name, id and category. The first constructor
/// fills these for plain playback, and the second also stores an emitter and a listener for
/// positional playback.
/// </summary>
public sealed class SoundCue
{
    public SoundEffect Effect;
    public float Volume;
    public String Name;
    public int Id;
    /// <summary>
    /// Both constructors replace this default and the Category default with the values passed in.
    /// </summary>
    public float Pitch = 1.0f;
    /// <summary>
    /// Emitter and Listener stay null when the first constructor is used.
    /// </summary>
    public AudioEmitter Emitter;
    public AudioListener Listener;
    public String Category = "none";
    /// <summary>
    /// Constructor for 2d sound effects
    /// </summary>
    public SoundCue(int SoundID, String SoundEffectName,
        SoundEffect SoundEffect, float SoundEffectVolume, float SoundVolumeBoost, String Surface)
    {
        this.Id = SoundID;
        this.Effect = SoundEffect;
        this.Volume = SoundEffectVolume;
        // Pitch takes the argument named SoundVolumeBoost, and Category takes the one named
        // Surface.
        this.Pitch = SoundVolumeBoost;
        this.Category = Surface;

        this.Name = SoundEffectName;
    }

    /// <summary>
    /// Constructor for 3d sound effects
    /// </summary>
    public SoundCue(int SoundID, String SoundEffectName,
        SoundEffect SoundEffect, float SoundEffectVolume, float SoundVolumeBoost, String Surface,
        AudioEmitter AudioEmitter, AudioListener AudioListener)
    {
        this.Id = SoundID;
        this.Effect = SoundEffect;
        this.Volume = SoundEffectVolume;
        this.Pitch = SoundVolumeBoost;
        this.Category = Surface;

        this.Name = SoundEffectName;

        this.Emitter = AudioEmitter;
        this.Listener = AudioListener;
    }
}
