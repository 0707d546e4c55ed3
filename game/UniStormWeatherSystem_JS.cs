/*
 * Runs a day and night cycle and the weather for one scene from this single component. Update
 * moves startTime, the fraction of a day, forward by deltaTime / dayLength. From it, Update
 * derives hour, minute, day, month, year and season, then rotates and tints the sun, ambient
 * light, fog, camera background, horizon, moon and stars. Once per frame it also calls
 * WeatherForecaster for the current season. WeatherForecaster reads the weatherForecaster code and
 * steps a set of shared fade and intensity fields toward that weather's targets. It pushes them
 * into cloud alphas, particle emission, sound volumes and a thunder component, then ends with
 * SetFog. The code itself changes through timed random rolls and day-rollover rules in Update, or
 * through the text prompt drawn in OnGUI.
 */
using System;
using UnityEngine;

/// <summary>
/// Every scene reference below must be assigned before play: the sun and moon lights, cloud, star,
/// horizon and moon objects, the emitters, the sound objects and cameraThing. Update and
/// WeatherForecaster use them on every frame, and the weather branches also fetch a
/// UniStormThunder_JS from this same GameObject.
/// </summary>
[Serializable]
public class UniStormWeatherSystem_JS : MonoBehaviour
{
    /// <summary>
    /// Holds the whole minutes since midnight (Hour * 60 truncated) for part of each Update, then
    /// is reduced to the minute within the hour. For example, Hour 13.5 first gives 810, then 810 %
    /// 60 = 30. The values 59 and 1 open and close the hourly weather-roll window.
    /// </summary>
    public int minuteCounter;

    /// <summary>
    /// Whole hour, truncated from Hour at the top of Update. Hour is computed near the end of the
    /// previous Update, so this value trails startTime by one frame.
    /// </summary>
    public int hourCounter;

    /// <summary>
    /// Raised by one at each day rollover. When it reaches 32 it is wrapped with % 32, so 32
    /// becomes 0 and monthCounter advances by one. The wrap runs at the top of the next Update
    /// after the increment.
    /// </summary>
    public int dayCounter;

    /// <summary>
    /// Selects the season each frame: 2 to 4 spring, 5 to 7 summer, 8 to 10 fall, 11 and above or 1
    /// winter. Above 12 it wraps back toward 1 and the year advances. At 0 or below no season
    /// matches, so WeatherForecaster is not called and temperature is not rerolled at rollover.
    /// </summary>
    public int monthCounter;

    /// <summary>
    /// Raised by one each time monthCounter passes 12.
    /// </summary>
    public int yearCounter;

    /// <summary>
    /// Rerolled at every day rollover from a range that depends on the month. Random.Range with int
    /// bounds excludes the top, so spring gives 45..59, summer 80..99, fall 40..59 and winter
    /// 15..39. Weather codes 2 and 3 choose snow at 32 or below and rain at 33 or above; code 12
    /// acts only at 33 or above.
    /// </summary>
    public int temperature;

    /// <summary>
    /// Real seconds per game day, because startTime grows by deltaTime / dayLength each frame; 120
    /// makes a full day last two minutes. The weather branches also test it: any value from 0
    /// through 15 makes them snap the cloud fade straight to its end value instead of easing it
    /// over about 25 seconds.
    /// </summary>
    public float dayLength;

    /// <summary>
    /// Scroll rate of the light and high cloud textures. Update multiplies it by 0.001, so a value
    /// of 10 moves the texture offset by 0.01 per second of Time.time, one full texture repeat
    /// every 100 seconds.
    /// </summary>
    public float cloudSpeed;

    /// <summary>
    /// Scroll rate of the two heavy cloud layers, scaled by 0.001 in the same way.
    /// </summary>
    public float heavyCloudSpeed;

    /// <summary>
    /// When true, startTime stops advancing, but the rest of Update still runs. Weather fades, the
    /// lighting bands and the slider keep working at the frozen time, and no day rollover happens
    /// unless startTime is pushed to 1 by other means.
    /// </summary>
    public bool timeStopped;

    /// <summary>
    /// Blocks every automatic change of weatherForecaster in Update: the odds match, the forced
    /// storm and the change after rainy days. The prompt is not blocked. forceStorm and
    /// changeWeather keep counting while this is set, so clearing it can fire one of those changes
    /// on the very next frame.
    /// </summary>
    public bool staticWeather;

    public bool realWordSunPosistion;

    /// <summary>
    /// Shows the time slider in OnGUI. F12 or touch toggles it only while timeScrollBarUseable is
    /// set.
    /// </summary>
    public bool timeScrollBar;

    /// <summary>
    /// Read every frame to enable or disable horizonObject's renderer, so setting it at runtime
    /// takes effect on the next Update.
    /// </summary>
    public bool horizonToggle;

    public bool dynamicSnowEnabled;

    /// <summary>
    /// Enables the F12 and touch toggles of the weather prompt; when false, Update closes the
    /// prompt on every frame. The touch finger count used by both toggles is also gathered only
    /// while this is set.
    /// </summary>
    public bool weatherCommandPromptUseable;

    /// <summary>
    /// Lets F12 and touch toggle timeScrollBar. Touch can only reach it when
    /// weatherCommandPromptUseable is also set, because the finger count stays 0 otherwise.
    /// </summary>
    public bool timeScrollBarUseable;

    /// <summary>
    /// Fraction of the day: 0 is midnight, 0.25 is 6:00, 0.5 is noon. Update multiplies it by 24 to
    /// get Hour, advances it each frame and resets it to 0 once Hour reaches 24. Start and the
    /// OnGUI slider may also set it directly.
    /// </summary>
    public float startTime;

    public float moonPhaseChangeTime;

    /// <summary>
    /// Current weather code read by WeatherForecaster, one branch per code. 1 fog, 2 light rain or
    /// snow, 3 storm, 4 to 6 partly cloudy, 7 and 8 clear, 9 cloudy, 11 mostly cloudy, 12 heavy
    /// rain, 13 falling leaves; the prompt messages in weatherCommandPrompt name them the same way.
    /// </summary>
    public int weatherForecaster;

    public int weatherForecasterStart;

    /// <summary>
    /// Text typed into the prompt field. It is compared character for character with the code
    /// strings, so "01" and "001" are different codes and surrounding spaces make a code miss.
    /// </summary>
    private string stringToEdit;

    private float SnowAmount;

    /// <summary>
    /// Multiplier of the sun light's intensity. Weather branches nudge it by 0.005 per call, not
    /// scaled by deltaTime, and Update then clamps it to 0..maxSunIntensity. It turns the sun off
    /// whenever the value reaches 0.
    /// </summary>
    public float sunIntensity;

    /// <summary>
    /// Upper clamp for sunIntensity, applied in Update after the weather step.
    /// </summary>
    public float maxSunIntensity;

    /// <summary>
    /// Tilts the sun's rotation axis. The axis is Vector3.right + Vector3.up * sunAngle * 0.1, so 0
    /// spins the sun about the x axis, and 10 gives the axis (1,1,0), halfway between right and up.
    /// </summary>
    public float sunAngle;

    /// <summary>
    /// Key colors for the four lighting bands in Update; each band blends two neighbouring keys by
    /// timeOfDay. Because timeOfDay mirrors around noon, the evening passes through the same bands
    /// in reverse, so the "Morning" colors are also used in late afternoon.
    /// </summary>
    public Color MorningAmbientLight;

    public Color MiddayAmbientLight;

    public Color DuskAmbientLight;

    public Color NightAmbientLight;

    public Color backgroundNightColor;

    public Color backgroundDuskColor;

    public Color backgroundMorningColor;

    public Color backgroundMiddayColor;

    public Color SunMorning;

    public Color SunDay;

    public Color SunDusk;

    public Color SunNight;

    public Color horizonMorning;

    public Color horizonDay;

    public Color horizonDusk;

    public Color horizonNight;

    public Color fogMorningColor;

    public Color fogDayColor;

    public Color fogDuskColor;

    public Color fogNightColor;

    /// <summary>
    /// Floor for RenderSettings.fogDensity. Every weather branch except fog lowers the density by
    /// 0.00012 per second but never below this value, before SetFog applies its own rule last.
    /// </summary>
    public float fogDensity;

    public Material SkyBoxMaterial1;

    public Material SkyBoxMaterial2;

    public Color MorningSkyboxTint;

    public Color MiddaySkyboxTint;

    public Color DuskSkyboxTint;

    public Color NightSkyboxTint;

    /// <summary>
    /// Sphere with the star texture. Its renderer is hidden during the start delay, and its shared
    /// material receives both the star tint and the horizontal scroll offset.
    /// </summary>
    public GameObject starSphere;

    /// <summary>
    /// Star tint at full strength. Update multiplies it by fadeStars (0..1) before writing it to
    /// the _TintColor property of the star material.
    /// </summary>
    public Color starBrightness;

    /// <summary>
    /// The moon's material is swapped by moonPhaseCalculator, and its renderer color follows the
    /// lighting bands between white and moonFadeColor.
    /// </summary>
    public GameObject moonObject;

    /// <summary>
    /// Its renderer is toggled by horizonToggle, and its material color follows the horizon keys in
    /// the lighting bands.
    /// </summary>
    public GameObject horizonObject;

    /// <summary>
    /// Index 1..8 of the moon material. It is raised by one at each day rollover, and 9 is turned
    /// back into 1 on the same frame, so a full cycle takes eight days. At 0 or above 9 the
    /// material is left unchanged.
    /// </summary>
    public int moonPhaseCalculator;

    public float moonFadeOutTime;

    public float moonFadeInTime;

    /// <summary>
    /// Moon tint at the day end of each lighting band; the night end is plain white.
    /// </summary>
    public Color moonFadeColor;

    /// <summary>
    /// Moon materials for phases 1 to 8, assigned as the renderer's shared material. moonPhase9 is
    /// never chosen, because index 9 wraps to phase 1.
    /// </summary>
    public Material moonPhase1;

    public Material moonPhase2;

    public Material moonPhase3;

    public Material moonPhase4;

    public Material moonPhase5;

    public Material moonPhase6;

    public Material moonPhase7;

    public Material moonPhase8;

    public Material moonPhase9;

    /// <summary>
    /// Light and high cloud layers. The partly cloudy, clear and leaves codes activate all five
    /// objects and enable only one renderer. The overcast codes deactivate all five once fade
    /// reaches 1.
    /// </summary>
    public GameObject lightClouds1;

    public GameObject lightClouds2;

    public GameObject lightClouds3;

    public GameObject highClouds1;

    public GameObject highClouds2;

    /// <summary>
    /// Shown only by code 11, which hides the other light and high layers; it scrolls vertically at
    /// a fixed rate.
    /// </summary>
    public GameObject mostlyCloudyClouds;

    /// <summary>
    /// Heavy overcast layer: its material alpha follows fade, and its texture scrolls diagonally at
    /// the heavy cloud speed.
    /// </summary>
    public GameObject heavyClouds;

    /// <summary>
    /// Second heavy layer: its alpha follows fade2, which is capped at 0.25, and it scrolls
    /// horizontally only.
    /// </summary>
    public GameObject heavyCloudsLayer1;

    /// <summary>
    /// Targets at which the per-frame emission and mist ramps stop. Light rain and light snow apply
    /// to code 2; storm rain, storm mist and snow storm apply to codes 3 and 12. Serialized values
    /// replace the constructor defaults.
    /// </summary>
    public float maxLightRainIntensity;

    public float maxLightRainMistCloudsIntensity;

    public float maxStormRainIntensity;

    public float maxStormMistCloudsIntensity;

    public float maxLightSnowIntensity;

    public float maxSnowStormIntensity;

    /// <summary>
    /// Objects carrying legacy particle emitters. Each weather branch sets minEmission and
    /// maxEmission to the same ramped value, so the emitter runs at a fixed rate equal to that
    /// value.
    /// </summary>
    public GameObject rain;

    public GameObject snow;

    public GameObject butterflies;

    public GameObject mistCloud;

    /// <summary>
    /// Emitter whose rate is windyLeavesFade; only code 13 raises it.
    /// </summary>
    public GameObject windyLeaves;

    public GameObject snowObject;

    /// <summary>
    /// Directional light rotated from startTime and tinted by the lighting bands. Its enabled flag
    /// is written both by the weather branches and, later in the same Update, by the night and dawn
    /// bands and the sunIntensity clamp, so the later writes decide each frame.
    /// </summary>
    public Light sun;

    public Light moon;

    /// <summary>
    /// Each of these objects must carry an AudioSource. The weather branches ramp their volumes per
    /// second, and force all three to 0 whenever global.g_SoundVolume is 0 or less.
    /// </summary>
    public GameObject rainSound;

    public GameObject windSound;

    public GameObject windSnowSound;

    /// <summary>
    /// Object whose camera component takes the background color of the lighting bands.
    /// </summary>
    public GameObject cameraThing;

    /// <summary>
    /// Start-time preset read in Start. 1 gives startTime 0.28 (6.72 h), 2 gives 0.4162 (about 9.99
    /// h), 3 gives 0.72 (17.28 h), and 4 gives 0. Presets 1 to 3 also hide the stars until
    /// startTimeTimer runs out, after which Update sets this field to 0.
    /// </summary>
    public int startTimeNumber;

    private float random;

    private float random2;

    /// <summary>
    /// Copy of the full minutes since midnight, taken before minuteCounter is wrapped to the minute
    /// within the hour.
    /// </summary>
    private int sunRotate;

    /// <summary>
    /// Raised by 0.04 per second in the cold snow branches and in the storm and heavy rain
    /// branches, with no clamp applied.
    /// </summary>
    private float fadeHorizonController;

    /// <summary>
    /// Lowered by 0.4 per call in the warm branch of code 2, and floored at 0 there.
    /// </summary>
    private float fadeHorizon;

    /// <summary>
    /// Rises 0.011 per second in codes 2, 3 and 12 up to 0.55, which takes 50 seconds from 0. It
    /// falls at the same rate in the other codes down to 0.
    /// </summary>
    private float stormClouds;

    /// <summary>
    /// Shared heavy-cloud alpha. It rises 0.04 per second in the overcast codes 1, 2, 3, 9 and 12
    /// up to 1, and falls at the same rate in the other codes down to 0, so a full swing takes 25
    /// seconds. Reaching 1 deactivates the light and high clouds; reaching 0 hides the heavy
    /// layers.
    /// </summary>
    private float fade;

    /// <summary>
    /// Alpha of heavyCloudsLayer1. It rises 0.04 per second to at most 0.25 in the overcast codes,
    /// and falls 0.01 per second to 0 in the others, so fading out from 0.25 takes 25 seconds.
    /// </summary>
    private float fade2;

    /// <summary>
    /// Lowered by 0.04 per call in every weather branch and floored at 0.
    /// </summary>
    private float butterfliesFade;

    /// <summary>
    /// Emission rate of windyLeaves. Code 13 raises it 0.04 per call up to 6 (150 calls from 0);
    /// the other branches lower it by the same step.
    /// </summary>
    private float windyLeavesFade;

    /// <summary>
    /// Kept within 0..1: it rises 0.04 per second in codes 2, 3 and 12 and falls at that rate in
    /// the other codes.
    /// </summary>
    private float fadeStormClouds;

    /// <summary>
    /// Star tint factor from 0 to 1. It is 1 before timeOfDay 4, rises 0.14 per second between 4
    /// and 6 (about 7 seconds to full), falls 0.17 per second between 6 and 8, and is 0 between 8
    /// and 10. Above 10 it keeps whatever value it last had.
    /// </summary>
    private float fadeStars;

    /// <summary>
    /// Ramp clamped per branch: up to 1 in most overcast codes, to 0.5 in warm code 2, and down to
    /// 0 in the clearer codes.
    /// </summary>
    private float time;

    private float sunShaftFade;

    private float fadeCloudsNight;

    /// <summary>
    /// Raised 0.01 per second in fog, cloudy and clear codes, and lowered a full unit per second in
    /// the partly cloudy, mostly cloudy and leaves codes, with no clamp.
    /// </summary>
    private float windControl;

    /// <summary>
    /// Raised by one on every call in the cold code 2 and code 3 branches and in code 12.
    /// </summary>
    private float windControlUp;

    /// <summary>
    /// Lowered one unit per second in codes 5 and 6, raised one per second in codes 7 and 8, with
    /// no clamp.
    /// </summary>
    private float clearClouds;

    /// <summary>
    /// Raised 0.01 per second in cold code 2 and capped at 0.5 there.
    /// </summary>
    private float windSnowSoundHandler;

    /// <summary>
    /// Held at 0.25 or above by most branches; cold codes 2 and 3 push it up to at most 0.59.
    /// </summary>
    private float dynamicSnowFade;

    /// <summary>
    /// Set true only in the fog branch; the other branches that touch it set it false.
    /// </summary>
    private bool overrideFog;

    /// <summary>
    /// Timer that rises 0.5 per second from the start. Matching weather odds change the weather
    /// only once it is 13 or more, then reset it to a whole number 0..6, so consecutive odds-based
    /// changes are at least 14 to 26 seconds apart.
    /// </summary>
    private float stormCounter;

    /// <summary>
    /// Day rollovers since the last forced storm; once it reaches 7 and staticWeather is off,
    /// Update forces code 2 and clears it.
    /// </summary>
    private int forceStorm;

    /// <summary>
    /// Counts the rollovers that happen while code 2, 3 or 12 is active. At 4, with staticWeather
    /// off, Update picks a code from 4 to 10 and clears it.
    /// </summary>
    private int changeWeather;

    /// <summary>
    /// Prompt codes matched in weatherCommandPrompt. They are private and not serialized, so they
    /// keep their constructor values.
    /// </summary>
    private string foggy;

    private string lightRain_lightSnow;

    private string rainStorm_snowStorm;

    private string partlyCloudy1;

    private string partlyCloudy2;

    private string partlyCloudy3;

    private string clear1;

    private string clear2;

    private string cloudy;

    private string mostlyCloudy;

    private string heavyRain;

    private string fallLeaves;

    private string butterfliesSummer;

    /// <summary>
    /// While true, OnGUI draws the prompt field and its Change button.
    /// </summary>
    private bool commandPromptActive;

    /// <summary>
    /// Current rain emission, ramped by a fixed amount per call rather than per second, and clamped
    /// between 0 and the active cap. The mist and snow fields below follow the same pattern, so at
    /// 60 frames per second a step of 0.3 adds 18 per second.
    /// </summary>
    private float minRainIntensity;

    private float minFogIntensity;

    private float minSnowIntensity;

    private float minSnowFogIntensity;

    /// <summary>
    /// Day position folded around noon: startTime before 0.5 and 1 - startTime after it, so it
    /// climbs from 0 to 0.5 and back each day. At exactly 0.5 neither assignment runs, and the
    /// previous value remains.
    /// </summary>
    private float calculate2;

    private float lockAxisZ;

    private float lockAxisY;

    /// <summary>
    /// startTime * 24, written near the end of Update. The rollover check at the top of the next
    /// Update reads this value, so a day ends one frame after startTime reaches 1.
    /// </summary>
    private float Hour;

    /// <summary>
    /// Hour * 60 kept as a float, so minuteCounter can be re-derived with % 60 after the full
    /// minute count has been used.
    /// </summary>
    private float minuteCounterCalculator;

    private float yearCounterCalculator;

    /// <summary>
    /// Fixed vertical scroll rate of mostlyCloudyClouds, 0.003 per second of Time.time, reset on
    /// every Update.
    /// </summary>
    private float cloudSpeedY;

    private float cloudSpeedHighY;

    /// <summary>
    /// Runs before Unity deserializes the component. Any serialized field saved in the scene
    /// replaces these defaults, while private fields such as the prompt codes and startTimeTimer
    /// keep them.
    /// </summary>
    public UniStormWeatherSystem_JS()
    {
        this.realWordSunPosistion = true;
        this.horizonToggle = true;
        this.dynamicSnowEnabled = true;
        // "0" matches no prompt code, so pressing Change on the untouched field leaves the weather
        // unchanged.
        this.stringToEdit = "0";
        // Default caps for the per-frame emission ramps. At 0.3 per frame, rain reaches 400 in
        // about 1334 frames and 1000 in about 3334 frames.
        this.maxLightRainIntensity = 400;
        this.maxLightRainMistCloudsIntensity = 4;
        this.maxStormRainIntensity = 1000;
        this.maxStormMistCloudsIntensity = 15;
        this.maxLightSnowIntensity = 400;
        this.maxSnowStormIntensity = 1000;
        // Codes for the text prompt, one per weather number in weatherCommandPrompt.
        this.foggy = "01";
        this.lightRain_lightSnow = "02";
        this.rainStorm_snowStorm = "03";
        this.partlyCloudy1 = "04";
        this.partlyCloudy2 = "05";
        this.partlyCloudy3 = "06";
        this.clear1 = "07";
        this.clear2 = "08";
        this.cloudy = "09";
        // The three-character codes are distinct strings from the two-character ones: "001"
        // selects code 11 while "01" selects code 1.
        this.mostlyCloudy = "001";
        this.heavyRain = "002";
        this.fallLeaves = "003";
        this.butterfliesSummer = "004";
        // Seconds the stars stay hidden for start presets 1 to 3; Update counts it down with
        // deltaTime.
        this.startTimeTimer = 5;
    }

    public object globalFogColor;

    /// <summary>
    /// calculate2 * 24, the hours from the nearer midnight, ranging 0..12: both 7:12 and 16:48 give
    /// 7.2. The lighting bands choose and blend on this value, using calculate2 from the previous
    /// frame.
    /// </summary>
    public float timeOfDay;

    private float startTimeTimer;

    /// <summary>
    /// Random roll taken in the hourly window for the current season. An automatic change needs it
    /// to equal one of the weatherChance settings exactly; it is not cleared after a change.
    /// </summary>
    public int weatherOdds;

    /// <summary>
    /// Only the values 20, 40, 60 and 80 produce a roll; any other value leaves weatherOdds as it
    /// was, so that season never triggers an odds-based change of its own.
    /// </summary>
    public int weatherChanceSpring;

    /// <summary>
    /// The four season flags are rewritten each frame from monthCounter. For any month of 1 or
    /// more, exactly one of them is true.
    /// </summary>
    public bool isSpring;

    public int weatherChanceSummer;

    public bool isSummer;

    public int weatherChanceFall;

    public bool isFall;

    public int weatherChanceWinter;

    public bool isWinter;

    /// <summary>
    /// Hourly window counter: raised on each frame whose minute is 59 and cleared at minute 1. The
    /// rolls at the top of Update run only while it equals 1. With slow days, the first minute-59
    /// frame makes it 1, the next frame rolls and then makes it 2, giving one roll per hour. With
    /// fast days, minute 59 may last a single frame, and the value stays 1 through minute 0,
    /// rolling on each of those frames.
    /// </summary>
    public int weatherUpdate;

    public bool weatherUpdateActive;

    /// <summary>
    /// Recomputed each Update as the matching speed times 0.001.
    /// </summary>
    public float cloudScrollSpeedCalculator;

    public float heavCloudScrollSpeedCalculator;

    public float starScrollSpeedCalculator;

    /// <summary>
    /// Horizontal scroll rate of the star texture, scaled by 0.001 like the cloud speeds.
    /// </summary>
    public float starMoveSpeed;

    /// <summary>
    /// Turns on scene fog, clears the hourly window and applies the startTimeNumber preset. Any
    /// preset value other than 1 to 4 keeps whatever startTime was serialized.
    /// </summary>
    public virtual void Start()
    {
        UnityEngine.RenderSettings.fog = true;
        this.weatherUpdate = 0;
        if (this.startTimeNumber == 1)
        {
            this.startTime = 0.28f;
            this.moonPhaseChangeTime = 0;
        }
        if (this.startTimeNumber == 2)
        {
            // Only this preset clears fadeStars. Its start time folds to timeOfDay 9.99, inside
            // the 8–10 band that also keeps the stars at 0.
            this.fadeStars = 0;
            this.startTime = 0.4162f;
            this.moonPhaseChangeTime = 0;
        }
        if (this.startTimeNumber == 3)
        {
            this.startTime = 0.72f;
            this.moonPhaseChangeTime = 0;
        }
        if (this.startTimeNumber == 4)
        {
            // Preset 4 starts at midnight and, unlike 1 to 3, is not handled by the star-hiding
            // delay in Update.
            this.startTime = 0;
            this.moonPhaseChangeTime = 0.4165f;
        }
    }

    /// <summary>
    /// Runs the whole clock once per frame, in a fixed order. It handles the start delay, the
    /// hourly odds roll, the horizon, counters and cloud scroll, the calendar and season (which
    /// calls WeatherForecaster), input toggles, day rollover, moon phase, sun rotation, minute wrap
    /// and automatic weather changes. It then advances time and handles sun intensity, the noon
    /// fold and the lighting bands. Hour and calculate2 are read before they are refreshed, so
    /// those steps see the previous frame's time.
    /// </summary>
    public virtual void Update()
    {
        // Constant true; each "== toggleCursor" below is a plain truth test of the bool on its
        // left.
        bool toggleCursor = true;
        // During the start delay of presets 1 to 3 the stars are hidden on every frame while the
        // timer counts down.
        if (this.startTimeNumber == 1 || this.startTimeNumber == 2 || this.startTimeNumber == 3)
        {
            this.startTimeTimer = (float)(this.startTimeTimer - UnityEngine.Time.deltaTime);
            this.starSphere.renderer.enabled = false;
            // Once the timer runs out, the preset is cleared so this block stops running; the
            // stars are shown again only when global.g_UseSkybox is false.
            if (!(this.startTimeTimer > 0))
            {
                this.startTimeNumber = 0;
                if (!@global.g_UseSkybox)
                {
                    this.starSphere.renderer.enabled = true;
                }
            }
        }
        // Rolls the odds for spring inside the hourly window. Random.Range with int bounds
        // excludes 100, so a chance of 80 yields 80..99, giving 20 possible values.
        if (this.weatherUpdate == 1 && this.isSpring == toggleCursor)
        {
            if (this.weatherChanceSpring == 80)
            {
                this.weatherOdds = UnityEngine.Random.Range(80, 100);
            }
            if (this.weatherChanceSpring == 60)
            {
                this.weatherOdds = UnityEngine.Random.Range(60, 100);
            }
            if (this.weatherChanceSpring == 40)
            {
                this.weatherOdds = UnityEngine.Random.Range(40, 100);
            }
            if (this.weatherChanceSpring == 20)
            {
                this.weatherOdds = UnityEngine.Random.Range(20, 100);
            }
        }
        if (this.weatherUpdate == 1 && this.isSummer == toggleCursor)
        {
            if (this.weatherChanceSummer == 80)
            {
                this.weatherOdds = UnityEngine.Random.Range(80, 100);
            }
            if (this.weatherChanceSummer == 60)
            {
                this.weatherOdds = UnityEngine.Random.Range(60, 100);
            }
            if (this.weatherChanceSummer == 40)
            {
                this.weatherOdds = UnityEngine.Random.Range(40, 100);
            }
            if (this.weatherChanceSummer == 20)
            {
                this.weatherOdds = UnityEngine.Random.Range(20, 100);
            }
        }
        if (this.weatherUpdate == 1 && this.isFall == toggleCursor)
        {
            if (this.weatherChanceFall == 80)
            {
                this.weatherOdds = UnityEngine.Random.Range(80, 100);
            }
            if (this.weatherChanceFall == 60)
            {
                this.weatherOdds = UnityEngine.Random.Range(60, 100);
            }
            if (this.weatherChanceFall == 40)
            {
                this.weatherOdds = UnityEngine.Random.Range(40, 100);
            }
            if (this.weatherChanceFall == 20)
            {
                this.weatherOdds = UnityEngine.Random.Range(20, 100);
            }
        }
        // The four season blocks write the same weatherOdds. The season flags come from the
        // previous frame's calendar step further down, because that step runs after these rolls.
        if (this.weatherUpdate == 1 && this.isWinter == toggleCursor)
        {
            if (this.weatherChanceWinter == 80)
            {
                this.weatherOdds = UnityEngine.Random.Range(80, 100);
            }
            if (this.weatherChanceWinter == 60)
            {
                this.weatherOdds = UnityEngine.Random.Range(60, 100);
            }
            if (this.weatherChanceWinter == 40)
            {
                this.weatherOdds = UnityEngine.Random.Range(40, 100);
            }
            if (this.weatherChanceWinter == 20)
            {
                this.weatherOdds = UnityEngine.Random.Range(20, 100);
            }
        }
        // Re-applies horizonToggle on every frame, so the horizon renderer cannot stay in a state
        // other than the flag's.
        if (!this.horizonToggle)
        {
            this.horizonObject.renderer.enabled = false;
        }
        if (this.horizonToggle == toggleCursor)
        {
            this.horizonObject.renderer.enabled = true;
        }
        // Truncates Hour, so 13.99 gives 13.
        this.hourCounter = (int)(this.Hour);
        // Advances the odds-change timer at half real time: 26 seconds to climb from 0 to 13.
        this.stormCounter = (float)(this.stormCounter + UnityEngine.Time.deltaTime * 0.5f);
        // Minutes since midnight from the previous frame's Hour; for example, 6.5 hours gives 390.
        this.minuteCounterCalculator = (float)(this.Hour * 60);
        this.minuteCounter = (int)(this.minuteCounterCalculator);
        // Takes the full minute count before the wrap further down reduces minuteCounter below 60.
        this.sunRotate = this.minuteCounter;
        // Speeds become per-second texture offsets: cloudSpeed 5 gives 0.005 units per second.
        this.cloudScrollSpeedCalculator = (float)(this.cloudSpeed * 0.001f);
        this.heavCloudScrollSpeedCalculator = (float)(this.heavyCloudSpeed * 0.001f);
        this.starScrollSpeedCalculator = (float)(this.starMoveSpeed * 0.001f);
        // The mostly cloudy layer scrolls at this fixed rate, independent of cloudSpeed.
        this.cloudSpeedY = 0.003f;
        this.cloudSpeedHighY = 0.0015f;
        // Offsets are recomputed from Time.time instead of accumulated, so changing a speed at
        // runtime jumps the clouds to a new position on the next frame rather than changing only
        // their rate.
        float offset = (float)(UnityEngine.Time.time * this.cloudScrollSpeedCalculator);
        float heavyCloudOffset = (float)(UnityEngine.Time.time * this.heavCloudScrollSpeedCalculator);
        float spdY = (float)(UnityEngine.Time.time * this.cloudSpeedY);
        float starOffset = (float)(UnityEngine.Time.time * this.starScrollSpeedCalculator);
        // Writing sharedMaterial changes the material asset itself, so every renderer using the
        // same material scrolls with it. The heavy layer moves diagonally, and the layer below
        // moves only horizontally.
        this.heavyClouds.renderer.sharedMaterial.mainTextureOffset = new UnityEngine.Vector2(heavyCloudOffset, heavyCloudOffset);
        this.heavyCloudsLayer1.renderer.sharedMaterial.mainTextureOffset = new UnityEngine.Vector2(heavyCloudOffset, 0);
        this.lightClouds1.renderer.sharedMaterial.mainTextureOffset = new UnityEngine.Vector2(0, offset);
        this.lightClouds2.renderer.sharedMaterial.mainTextureOffset = new UnityEngine.Vector2(offset, offset);
        this.lightClouds3.renderer.sharedMaterial.mainTextureOffset = new UnityEngine.Vector2(0, offset);
        this.highClouds1.renderer.sharedMaterial.mainTextureOffset = new UnityEngine.Vector2(0, offset);
        this.highClouds2.renderer.sharedMaterial.mainTextureOffset = new UnityEngine.Vector2(0, offset);
        // The mostly cloudy layer moves only vertically, at cloudSpeedY per second.
        this.mostlyCloudyClouds.renderer.sharedMaterial.mainTextureOffset = new UnityEngine.Vector2(0, spdY);
        this.starSphere.renderer.sharedMaterial.mainTextureOffset = new UnityEngine.Vector2(starOffset, 0);
        // A day count of 32 becomes 0 and the month advances by one. A larger value keeps only the
        // remainder, and the month still advances by only one.
        if (this.dayCounter >= 32)
        {
            this.dayCounter = this.dayCounter % 32;
            this.monthCounter = this.monthCounter + 1;
        }
        // The season ranges do not overlap, so at most one of these four blocks runs, and
        // WeatherForecaster is called at most once per frame. The month wrap runs later in Update,
        // so month 13 counts as winter on the frame it appears.
        if (this.monthCounter >= 2 && this.monthCounter <= 4)
        {
            this.isSpring = true;
            this.isSummer = false;
            this.isFall = false;
            this.isWinter = false;
            this.WeatherForecaster();
        }
        if (this.monthCounter >= 5 && this.monthCounter <= 7)
        {
            this.isSummer = true;
            this.isSpring = false;
            this.isFall = false;
            this.isWinter = false;
            this.WeatherForecaster();
        }
        if (this.monthCounter >= 8 && this.monthCounter <= 10)
        {
            this.isSummer = false;
            this.isSpring = false;
            this.isFall = true;
            this.isWinter = false;
            this.WeatherForecaster();
        }
        // For an int month this covers 11, 12 and anything above, plus month 1 alone.
        if (this.monthCounter >= 11 || (this.monthCounter >= 1 && this.monthCounter < 2))
        {
            this.isSummer = false;
            this.isSpring = false;
            this.isFall = false;
            this.isWinter = true;
            this.WeatherForecaster();
        }
        // Touches that have not ended or been cancelled in this frame; the count stays 0 unless
        // the prompt is usable.
        int fingers = 0;
        // F12 flips the prompt; the touch gestures below then force it open or closed.
        if (this.weatherCommandPromptUseable == toggleCursor)
        {
            if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.F12))
            {
                this.commandPromptActive = !this.commandPromptActive;
            }
            Touch[] touches = UnityEngine.Input.touches;
            // Counts touches in the Began, Moved and Stationary phases; ended and cancelled ones
            // are skipped.
            for (int i = 0, len = touches.Length; i < len; i++)
            {
                Touch touch = touches[i];
                if (touch.phase != TouchPhase.Canceled && touch.phase != TouchPhase.Ended)
                {
                    fingers = fingers + 1;
                }
            }
            // Two fingers open the prompt and three or more close it; a single finger changes
            // nothing. Keeping the fingers down re-forces the same state on every frame.
            if (fingers == 2)
            {
                this.commandPromptActive = true;
            }
            if (fingers >= 3)
            {
                this.commandPromptActive = false;
            }
        }
        // When both features are usable, one F12 press flips the prompt and the scroll bar
        // together, and the same finger count drives both.
        if (this.timeScrollBarUseable == toggleCursor)
        {
            if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.F12))
            {
                this.timeScrollBar = !this.timeScrollBar;
            }
            if (fingers == 2)
            {
                this.timeScrollBar = true;
            }
            if (fingers >= 3)
            {
                this.timeScrollBar = false;
            }
        }
        // Keeps the prompt closed on every frame while it is not usable, whatever F12 or touch did
        // above.
        if (!this.weatherCommandPromptUseable)
        {
            this.commandPromptActive = false;
        }
        // Day rollover, triggered by the previous frame's Hour reaching 24. It resets the clock,
        // advances the daily counters and rerolls temperature for the current month. startTime
        // goes back to exactly 0, so any part of a day beyond 1.0 is discarded.
        if (!(this.Hour < 24))
        {
            this.startTime = 0;
            this.calculate2 = 0;
            this.Hour = 0;
            this.dayCounter = this.dayCounter + 1;
            // Counts toward the forced storm that fires at 7 further down.
            this.forceStorm = this.forceStorm + 1;
            this.moonPhaseCalculator = this.moonPhaseCalculator + 1;
            // Counts rainy and stormy days only; four of them make Update pick a milder code from
            // 4 to 10.
            if (this.weatherForecaster == 3 || this.weatherForecaster == 2 || this.weatherForecaster == 12)
            {
                this.changeWeather = this.changeWeather + 1;
            }
            // Only the current month's range is rolled. With month 0 none matches, and yesterday's
            // temperature stays.
            if (this.monthCounter >= 2 && this.monthCounter <= 4)
            {
                this.temperature = UnityEngine.Random.Range(45, 60);
            }
            if (this.monthCounter >= 5 && this.monthCounter <= 7)
            {
                this.temperature = UnityEngine.Random.Range(80, 100);
            }
            if (this.monthCounter >= 8 && this.monthCounter <= 10)
            {
                this.temperature = UnityEngine.Random.Range(40, 60);
            }
            if (this.monthCounter >= 11 || (this.monthCounter >= 1 && this.monthCounter < 2))
            {
                this.temperature = UnityEngine.Random.Range(15, 40);
            }
        }
        // Assigns the shared material of the phase, replacing whatever material the moon's
        // renderer had. Values outside 1 to 9 leave it unchanged.
        if (this.moonPhaseCalculator == 1)
        {
            this.moonObject.renderer.sharedMaterial = this.moonPhase1;
        }
        if (this.moonPhaseCalculator == 2)
        {
            this.moonObject.renderer.sharedMaterial = this.moonPhase2;
        }
        if (this.moonPhaseCalculator == 3)
        {
            this.moonObject.renderer.sharedMaterial = this.moonPhase3;
        }
        if (this.moonPhaseCalculator == 4)
        {
            this.moonObject.renderer.sharedMaterial = this.moonPhase4;
        }
        if (this.moonPhaseCalculator == 5)
        {
            this.moonObject.renderer.sharedMaterial = this.moonPhase5;
        }
        if (this.moonPhaseCalculator == 6)
        {
            this.moonObject.renderer.sharedMaterial = this.moonPhase6;
        }
        if (this.moonPhaseCalculator == 7)
        {
            this.moonObject.renderer.sharedMaterial = this.moonPhase7;
        }
        if (this.moonPhaseCalculator == 8)
        {
            this.moonObject.renderer.sharedMaterial = this.moonPhase8;
        }
        // Index 9 is turned back into 1 on the same frame, so phase 9 is never displayed.
        if (this.moonPhaseCalculator == 9)
        {
            this.moonPhaseCalculator = 1;
            this.moonObject.renderer.sharedMaterial = this.moonPhase1;
        }
        // Sun angle = startTime * 360 - 90: midnight gives -90 degrees, 6:00 (0.25) gives 0, noon
        // gives 90 and 18:00 gives 180, about the tilted axis set by sunAngle.
        if (!this.realWordSunPosistion)
        {
            this.sun.transform.rotation = UnityEngine.Quaternion.AngleAxis(this.startTime * 360 - 90, UnityEngine.Vector3.right + UnityEngine.Vector3.up * this.sunAngle * 0.1f);
        }
        // The same rotation as above, computed when the flag is set.
        if (this.realWordSunPosistion == toggleCursor)
        {
            this.sun.transform.rotation = UnityEngine.Quaternion.AngleAxis(this.startTime * 360 - 90, UnityEngine.Vector3.right + UnityEngine.Vector3.up * this.sunAngle * 0.1f);
        }
        // Reduces the full minute count to the minute within the hour, using the float source: 810
        // becomes 30. In the first hour the count is already below 60 and is kept.
        if (this.minuteCounter >= 60)
        {
            this.minuteCounter = (int)(this.minuteCounterCalculator % 60);
        }
        // Raised after the rolls at the top of Update have already run this frame, so the roll for
        // this hour happens on the following frame.
        if (this.minuteCounter == 59)
        {
            this.weatherUpdate++;
        }
        if (this.minuteCounter == 1)
        {
            this.weatherUpdate = 0;
        }
        // Month 13 becomes 0 and then 1, and the year advances; month 14 would become 2.
        if (this.monthCounter > 12)
        {
            this.monthCounter = this.monthCounter % 13;
            this.yearCounter = this.yearCounter + 1;
            this.monthCounter = this.monthCounter + 1;
        }
        // A change needs weatherOdds to equal the configured chance exactly. Per roll that is 1 in
        // 80 for a setting of 20, 1 in 60 for 40, 1 in 40 for 60, 1 in 20 for 80. So a higher
        // setting means more frequent changes. weatherOdds is not cleared
        // after a match, so the change repeats every time stormCounter climbs back to 13, until a
        // later hourly roll misses.
        if (!this.staticWeather)
        {
            // The match is checked against all four season settings, not just the current one.
            // With the current season at 20 and spring at 40, a roll of 40 satisfies the second
            // test even though the current setting is 20.
            if (this.weatherOdds == 20 && this.weatherChanceSpring == 20 || (this.weatherOdds == 20 && this.weatherChanceSummer == 20 || (this.weatherOdds == 20 && this.weatherChanceFall == 20 || this.weatherOdds == 20 && this.weatherChanceWinter == 20)))
            {
                if (!(this.stormCounter < 13))
                {
                    // Random.Range(1, 13) yields codes 1 to 12. The timer restarts at a whole
                    // number from 0 to 6, so at 0.5 per second it needs another 14 to 26 seconds
                    // before the next odds-based change.
                    this.weatherForecaster = UnityEngine.Random.Range(1, 13);
                    this.stormCounter = (float)(UnityEngine.Random.Range(0, 7));
                }
            }
            if (this.weatherOdds == 40 && this.weatherChanceSpring == 40 || (this.weatherOdds == 40 && this.weatherChanceSummer == 40 || (this.weatherOdds == 40 && this.weatherChanceFall == 40 || this.weatherOdds == 40 && this.weatherChanceWinter == 40)))
            {
                if (!(this.stormCounter < 13))
                {
                    this.weatherForecaster = UnityEngine.Random.Range(1, 13);
                    this.stormCounter = (float)(UnityEngine.Random.Range(0, 7));
                }
            }
            if (this.weatherOdds == 60 && this.weatherChanceSpring == 60 || (this.weatherOdds == 60 && this.weatherChanceSummer == 60 || (this.weatherOdds == 60 && this.weatherChanceFall == 60 || this.weatherOdds == 60 && this.weatherChanceWinter == 60)))
            {
                if (!(this.stormCounter < 13))
                {
                    this.weatherForecaster = UnityEngine.Random.Range(1, 13);
                    this.stormCounter = (float)(UnityEngine.Random.Range(0, 7));
                }
            }
            if (this.weatherOdds == 80 && this.weatherChanceSpring == 80 || (this.weatherOdds == 80 && this.weatherChanceSummer == 80 || (this.weatherOdds == 80 && this.weatherChanceFall == 80 || this.weatherOdds == 80 && this.weatherChanceWinter == 80)))
            {
                if (!(this.stormCounter < 13))
                {
                    this.weatherForecaster = UnityEngine.Random.Range(1, 13);
                    this.stormCounter = (float)(UnityEngine.Random.Range(0, 7));
                }
            }
        }
        // Hour for the next frame's rollover check and hourCounter, taken before this frame's time
        // step.
        this.Hour = (float)(this.startTime * 24);
        // Uses calculate2 from the previous frame, because the fold further down runs after this
        // line.
        this.timeOfDay = (float)(this.calculate2 * 24);
        if (!this.timeStopped)
        {
            // One frame's share of the day: at dayLength 600 and 60 frames per second, each step
            // adds about 0.0000278.
            this.startTime = (float)(this.startTime + UnityEngine.Time.deltaTime / this.dayLength);
        }
        // (calculate2 - 0.1) * sunIntensity gives 0.4 * sunIntensity at noon. Below calculate2 0.1
        // (before 2:24 or after 21:36) the factor is negative. This uses sunIntensity as the
        // weather step left it, before the clamp below.
        this.sun.intensity = (float)((this.calculate2 - 0.1f) * this.sunIntensity);
        // Runs after WeatherForecaster, so a weather branch that enabled the sun this frame is
        // overridden when the intensity has reached 0.
        if (!(this.sunIntensity > 0))
        {
            this.sunIntensity = 0;
            this.sun.enabled = false;
        }
        // Caps the multiplier after the weather step has raised it; the light keeps this frame's
        // uncapped value until the next frame.
        if (!(this.sunIntensity < this.maxSunIntensity))
        {
            this.sunIntensity = this.maxSunIntensity;
        }
        // Folds the day around noon: startTime 0.3 gives 0.3, and 0.7 gives 1 - 0.7 = 0.3.
        if (!(this.startTime >= 0.5f))
        {
            this.calculate2 = this.startTime;
        }
        // Applies only past noon; at exactly 0.5 neither this test nor the one above passes.
        if (!(this.startTime <= 0.5f))
        {
            this.calculate2 = (float)(1 - this.startTime);
        }
        // Random.Range(2, 3) can only return 2, so a seventh rollover always forces code 2 unless
        // staticWeather is set.
        if (this.forceStorm >= 7 && !this.staticWeather)
        {
            this.weatherForecaster = UnityEngine.Random.Range(2, 3);
            this.forceStorm = 0;
        }
        // Random.Range(4, 11) picks a code from 4 to 10 after four rainy or stormy days.
        if (this.changeWeather >= 4 && !this.staticWeather)
        {
            this.weatherForecaster = UnityEngine.Random.Range(4, 11);
            this.changeWeather = 0;
        }
        // Night band, timeOfDay below 4 (before 4:00 or after 20:00). Each Lerp has equal
        // endpoints, so the colors are fixed at their night values. This band runs after
        // WeatherForecaster, so its sun switch-off wins over branches that enable the sun.
        if (!(this.timeOfDay >= 4))
        {
            UnityEngine.RenderSettings.ambientLight = this.NightAmbientLight;
            this.cameraThing.camera.backgroundColor = UnityEngine.Color.Lerp(this.backgroundNightColor, this.backgroundNightColor, (float)(this.timeOfDay / 2 - 2));
            this.sun.color = UnityEngine.Color.Lerp(this.SunNight, this.SunNight, (float)(this.timeOfDay / 2 - 2));
            // The tint uses fadeStars before it is set to 1 further down, so the stars reach full
            // brightness one frame after entering this band.
            this.starSphere.renderer.sharedMaterial.SetColor("_TintColor", this.starBrightness * this.fadeStars);
            UnityEngine.RenderSettings.fogColor = UnityEngine.Color.Lerp(this.fogNightColor, this.fogNightColor, (float)(this.timeOfDay / 2 - 2));
            this.horizonObject.renderer.material.color = UnityEngine.Color.Lerp(this.horizonNight, this.horizonNight, (float)(this.timeOfDay / 2 - 2));
            this.moonObject.renderer.material.color = UnityEngine.Color.Lerp(UnityEngine.Color.white, UnityEngine.Color.white, (float)(this.timeOfDay / 2 - 2));
            this.sun.enabled = false;
            // Holds the stars at full strength, so the dawn fade-out always starts from 1.
            this.fadeStars = 1;
        }
        // Band from 4 to 6 (4:00–6:00 and 18:00–20:00). Here t = timeOfDay / 2 - 2 runs from 0 at
        // 4 to 1 at 6; for example, 5:00 gives 0.5. The exact values 4, 6 and 8 match no band and
        // keep the last frame's colors.
        if (!(this.timeOfDay <= 4) && !(this.timeOfDay >= 6))
        {
            UnityEngine.RenderSettings.ambientLight = UnityEngine.Color.Lerp(this.NightAmbientLight, this.DuskAmbientLight, (float)(this.timeOfDay / 2 - 2));
            this.cameraThing.camera.backgroundColor = UnityEngine.Color.Lerp(this.backgroundNightColor, this.backgroundDuskColor, (float)(this.timeOfDay / 2 - 2));
            this.sun.color = UnityEngine.Color.Lerp(this.SunNight, this.SunDusk, (float)(this.timeOfDay / 2 - 2));
            UnityEngine.RenderSettings.fogColor = UnityEngine.Color.Lerp(this.fogNightColor, this.fogDuskColor, (float)(this.timeOfDay / 2 - 2));
            this.horizonObject.renderer.material.color = UnityEngine.Color.Lerp(this.horizonNight, this.horizonDusk, (float)(this.timeOfDay / 2 - 2));
            this.moonObject.renderer.material.color = UnityEngine.Color.Lerp(UnityEngine.Color.white, this.moonFadeColor, (float)(this.timeOfDay / 2 - 2));
            // Stars fade in at 0.14 per second, about 7 seconds from 0 to 1, independent of
            // dayLength.
            this.fadeStars = (float)(this.fadeStars + UnityEngine.Time.deltaTime * 0.14f);
            this.starSphere.renderer.sharedMaterial.SetColor("_TintColor", this.starBrightness * this.fadeStars);
            if (!(this.fadeStars < 1))
            {
                this.fadeStars = 1;
            }
        }
        // Band from 6 to 8 (6:00–8:00 and 16:00–18:00). Here t = timeOfDay / 2 - 3, for example
        // 7.2 gives 0.6.
        if (!(this.timeOfDay <= 6) && !(this.timeOfDay >= 8))
        {
            UnityEngine.RenderSettings.ambientLight = UnityEngine.Color.Lerp(this.DuskAmbientLight, this.MorningAmbientLight, (float)(this.timeOfDay / 2 - 3));
            this.cameraThing.camera.backgroundColor = UnityEngine.Color.Lerp(this.backgroundDuskColor, this.backgroundMorningColor, (float)(this.timeOfDay / 2 - 3));
            this.sun.color = UnityEngine.Color.Lerp(this.SunDusk, this.SunMorning, (float)(this.timeOfDay / 2 - 3));
            UnityEngine.RenderSettings.fogColor = UnityEngine.Color.Lerp(this.fogDuskColor, this.fogMorningColor, (float)(this.timeOfDay / 2 - 3));
            this.horizonObject.renderer.material.color = UnityEngine.Color.Lerp(this.horizonDusk, this.horizonMorning, (float)(this.timeOfDay / 2 - 3));
            // Switches the sun on in this band, later in the frame than the weather step.
            this.sun.enabled = true;
            this.moonObject.renderer.material.color = UnityEngine.Color.Lerp(this.moonFadeColor, UnityEngine.Color.white, (float)(this.timeOfDay / 2 - 3));
            // Stars fade out at 0.17 per second, about 6 seconds from 1 to 0.
            this.fadeStars = (float)(this.fadeStars - UnityEngine.Time.deltaTime * 0.17f);
            this.starSphere.renderer.sharedMaterial.SetColor("_TintColor", this.starBrightness * this.fadeStars);
            if (!(this.fadeStars > 0))
            {
                this.fadeStars = 0;
            }
        }
        // Band from 8 to 10 (8:00–10:00 and 14:00–16:00), with t = timeOfDay / 2 - 4. From 10 to
        // 12 (10:00–14:00) no band runs, and the colors written at the top of this band remain.
        if (!(this.timeOfDay <= 8) && !(this.timeOfDay >= 10))
        {
            UnityEngine.RenderSettings.ambientLight = UnityEngine.Color.Lerp(this.MorningAmbientLight, this.MiddayAmbientLight, (float)(this.timeOfDay / 2 - 4));
            this.cameraThing.camera.backgroundColor = UnityEngine.Color.Lerp(this.backgroundMorningColor, this.backgroundMiddayColor, (float)(this.timeOfDay / 2 - 4));
            this.sun.color = UnityEngine.Color.Lerp(this.SunMorning, this.SunDay, (float)(this.timeOfDay / 2 - 4));
            this.starSphere.renderer.sharedMaterial.SetColor("_TintColor", this.starBrightness * this.fadeStars);
            UnityEngine.RenderSettings.fogColor = UnityEngine.Color.Lerp(this.fogMorningColor, this.fogDayColor, (float)(this.timeOfDay / 2 - 4));
            this.horizonObject.renderer.material.color = UnityEngine.Color.Lerp(this.horizonMorning, this.horizonDay, (float)(this.timeOfDay / 2 - 4));
            this.moonObject.renderer.material.color = UnityEngine.Color.Lerp(UnityEngine.Color.white, this.moonFadeColor, (float)(this.timeOfDay / 2 - 4));
            // Stars are off from here through midday.
            this.fadeStars = 0;
        }
    }

    /// <summary>
    /// Last fog step of each WeatherForecaster call, controlled by global.WeatherClearFog. 2 raises
    /// exponential density by 0.00018 per second up to 0.0016, and 1 raises it by 0.00005 per
    /// second up to 0.0004. Any other value switches to linear fog with density 0. Running after
    /// the weather branch, its result is what the frame renders with.
    /// </summary>
    public virtual void SetFog()
    {
        UnityEngine.RenderSettings.fog = true;
        if (@global.WeatherClearFog == 2)
        {
            UnityEngine.RenderSettings.fogMode = FogMode.Exponential;
            // With mode 2 and a branch that lowers density by 0.00012 per second, the net rise is
            // 0.00006 per second, so going from 0.0004 to 0.0016 takes 20 seconds. The fog branch
            // calls this twice per frame and lowers nothing, so it rises 0.00036 per second.
            UnityEngine.RenderSettings.fogDensity = (float)(UnityEngine.RenderSettings.fogDensity + 0.00018f * UnityEngine.Time.deltaTime);
            if (!(UnityEngine.RenderSettings.fogDensity < 0.0016f))
            {
                UnityEngine.RenderSettings.fogDensity = 0.0016f;
            }
        }
        else
        {
            if (@global.WeatherClearFog == 1)
            {
                UnityEngine.RenderSettings.fogMode = FogMode.Exponential;
                // With mode 1 the rise is smaller than the 0.00012 per second the non-fog branches
                // remove, so density settles near the fogDensity floor, limited to 0.0004 by the
                // cap.
                UnityEngine.RenderSettings.fogDensity = (float)(UnityEngine.RenderSettings.fogDensity + 0.00005f * UnityEngine.Time.deltaTime);
                if (!(UnityEngine.RenderSettings.fogDensity < 0.0004f))
                {
                    UnityEngine.RenderSettings.fogDensity = 0.0004f;
                }
            }
            else
            {
                // Linear fog takes its extent from the fog start and end distances, so zeroing the
                // density here does not remove the fog.
                UnityEngine.RenderSettings.fogMode = FogMode.Linear;
                UnityEngine.RenderSettings.fogDensity = 0;
            }
        }
    }

    /// <summary>
    /// Called once per frame from Update's season step, never for month 0. The branch for the
    /// current code steps the shared fade fields: some by a rate times deltaTime, others by a fixed
    /// amount per call that runs faster at higher frame rates. It then writes cloud alphas and
    /// visibility, emission, sound volumes and the thunder component, and clamps the fields.
    /// Because all codes share these fields, a new code continues from wherever the previous
    /// weather left them.
    /// </summary>
    public virtual void WeatherForecaster()
    {
        // Fog: heavy clouds fade in, rain, snow and leaves wind down, the thunder component is
        // turned off, and SetFog runs here in addition to the final call.
        if (this.weatherForecaster == 1)
        {
            this.fade = (float)(this.fade + UnityEngine.Time.deltaTime * 0.04f);
            this.fade2 = (float)(this.fade2 + UnityEngine.Time.deltaTime * 0.04f);
            // These steps are per call: at 60 frames per second, -0.04 removes 2.4 per second, and
            // the rain and snow steps of -0.1 remove 6 per second.
            this.butterfliesFade = (float)(this.butterfliesFade - 0.04f);
            this.windyLeavesFade = (float)(this.windyLeavesFade - 0.04f);
            this.fadeStormClouds = (float)(this.fadeStormClouds - UnityEngine.Time.deltaTime * 0.04f);
            this.windControl = (float)(this.windControl + UnityEngine.Time.deltaTime * 0.01f);
            this.time = (float)(this.time + UnityEngine.Time.deltaTime * 0.14f);
            this.sunShaftFade = (float)(this.sunShaftFade - UnityEngine.Time.deltaTime * 0.14f);
            this.minRainIntensity = (float)(this.minRainIntensity - 0.1f);
            this.minFogIntensity = (float)(this.minFogIntensity - 0.04f);
            this.minSnowFogIntensity = (float)(this.minSnowFogIntensity - 0.024f);
            this.minSnowIntensity = (float)(this.minSnowIntensity - 0.1f);
            this.stormClouds = (float)(this.stormClouds - UnityEngine.Time.deltaTime * 0.011f);
            this.sunIntensity = (float)(this.sunIntensity - 0.005f);
            // The fog branch is the only place that sets this flag true.
            this.overrideFog = true;
            this.dynamicSnowFade = (float)(this.dynamicSnowFade - UnityEngine.Time.deltaTime * 0.0095f);
            // This extra SetFog call, plus the one at the end of the method, doubles the rise of
            // fog density in this code.
            this.SetFog();
            // Color is a struct: the material color is copied, its alpha replaced and written
            // back. Reading renderer.material gives this renderer its own material instance,
            // separate from the shared one scrolled in Update.
            float fadeAlpha = this.fade;
            Color heavyCloudColor = this.heavyClouds.renderer.material.color;
            heavyCloudColor.a = fadeAlpha;
            this.heavyClouds.renderer.material.color = heavyCloudColor;
            float heavyFadeAlpha = this.fade2;
            Color heavyCloudLayer = this.heavyCloudsLayer1.renderer.material.color;
            heavyCloudLayer.a = heavyFadeAlpha;
            this.heavyCloudsLayer1.renderer.material.color = heavyCloudLayer;
            // With the skybox option on, the heavy layers are not re-enabled here, although their
            // alpha is still updated.
            if (!@global.g_UseSkybox)
            {
                this.heavyClouds.renderer.enabled = true;
                this.heavyCloudsLayer1.renderer.enabled = true;
            }
            // The cap is applied after the alpha was written, so it takes effect from the next
            // frame.
            if (!(this.fade2 < 0.25f))
            {
                this.fade2 = 0.25f;
            }
            // Keeps dynamicSnowFade at 0.25 or above while it drifts down at 0.0095 per second.
            if (!(this.dynamicSnowFade > 0.25f))
            {
                this.dynamicSnowFade = 0.25f;
            }
            if (!(this.butterfliesFade > 0))
            {
                this.butterfliesFade = 0;
            }
            if (!(this.windyLeavesFade > 0))
            {
                this.windyLeavesFade = 0;
            }
            // The emitters take this frame's stepped values; the floors below apply to the values
            // the next frame starts from.
            this.snow.particleEmitter.minEmission = this.minSnowIntensity;
            this.snow.particleEmitter.maxEmission = this.minSnowIntensity;
            this.rain.particleEmitter.minEmission = this.minRainIntensity;
            this.rain.particleEmitter.maxEmission = this.minRainIntensity;
            this.windyLeaves.particleEmitter.minEmission = this.windyLeavesFade;
            this.windyLeaves.particleEmitter.maxEmission = this.windyLeavesFade;
            // Floors at 0 keep the per-call decrements from sending the ramps negative while this
            // code stays active.
            if (!(this.minRainIntensity > 0))
            {
                this.minRainIntensity = 0;
            }
            if (!(this.minSnowIntensity > 0))
            {
                this.minSnowIntensity = 0;
            }
            if (!(this.minSnowFogIntensity > 0))
            {
                this.minSnowFogIntensity = 0;
            }
            // When the global sound volume is 0 or less, all weather sounds are silenced at once;
            // otherwise they fade by the per-second rates below.
            if (!(@global.g_SoundVolume > 0))
            {
                this.rainSound.audio.volume = 0;
                this.windSound.audio.volume = 0;
                this.windSnowSound.audio.volume = 0;
            }
            else
            {
                this.rainSound.audio.volume = (float)(this.rainSound.audio.volume - UnityEngine.Time.deltaTime * 0.07f);
                this.windSound.audio.volume = (float)(this.windSound.audio.volume - UnityEngine.Time.deltaTime * 0.04f);
                this.windSnowSound.audio.volume = (float)(this.windSnowSound.audio.volume - UnityEngine.Time.deltaTime * 0.04f);
            }
            ((UniStormThunder_JS) this.GetComponent(typeof(UniStormThunder_JS))).enabled = false;
            // The thunder component on this object was turned off just above; the remaining clamps
            // keep the cloud and mist fields within range.
            if (!(this.fadeStormClouds > 0))
            {
                this.fadeStormClouds = 0;
            }
            if (!(this.stormClouds > 0))
            {
                this.stormClouds = 0;
            }
            // Once mist is gone the sun is switched on; Update's night band and the sunIntensity
            // clamp can still turn it off later in the frame.
            if (!(this.minFogIntensity > 0))
            {
                this.minFogIntensity = 0;
                this.sun.enabled = true;
            }
            if (!(this.fade < 0.5f))
            {
                this.sun.enabled = true;
            }
            // At full overcast, the light and high cloud objects are deactivated. Only the partly
            // cloudy, clear and leaves codes reactivate them.
            if (!(this.fade < 1))
            {
                this.fade = 1;
                this.lightClouds1.SetActive(false);
                this.lightClouds2.SetActive(false);
                this.lightClouds3.SetActive(false);
                this.highClouds1.SetActive(false);
                this.highClouds2.SetActive(false);
            }
            if (!(this.fade < 0.3f))
            {
                this.sun.enabled = true;
            }
            if (!(this.time < 1))
            {
                this.time = 1;
            }
            // With a day length of 15 seconds or less, fade jumps straight to 1; the alpha written
            // above catches up on the next frame.
            if (!(this.dayLength < 0) && !(this.dayLength > 15))
            {
                this.fade = 1;
            }
        }
        // Splits on temperature: 32 or below gives light snow, 33 or above light rain. temperature
        // is an int, so exactly one half runs.
        if (this.weatherForecaster == 2)
        {
            // Light snow: heavy clouds fade in, snow ramps toward maxLightSnowIntensity, rain and
            // mist wind down, and all three sounds fade out.
            if (this.temperature <= 32)
            {
                this.fade = (float)(this.fade + UnityEngine.Time.deltaTime * 0.04f);
                this.fade2 = (float)(this.fade2 + UnityEngine.Time.deltaTime * 0.04f);
                this.butterfliesFade = (float)(this.butterfliesFade - 0.04f);
                this.windyLeavesFade = (float)(this.windyLeavesFade - 0.04f);
                this.fadeHorizonController = (float)(this.fadeHorizonController + UnityEngine.Time.deltaTime * 0.04f);
                this.fadeStormClouds = (float)(this.fadeStormClouds + UnityEngine.Time.deltaTime * 0.04f);
                this.time = (float)(this.time + UnityEngine.Time.deltaTime * 0.0014f);
                this.windControlUp = (float)(this.windControlUp + 1);
                this.sunIntensity = (float)(this.sunIntensity - 0.005f);
                this.sunShaftFade = (float)(this.sunShaftFade - UnityEngine.Time.deltaTime * 0.14f);
                this.minRainIntensity = (float)(this.minRainIntensity - 0.1f);
                // At 0.1 per call, snow reaches the default cap of 400 after 4000 calls, about 67
                // seconds at 60 frames per second.
                this.minSnowIntensity = (float)(this.minSnowIntensity + 0.1f);
                this.minFogIntensity = (float)(this.minFogIntensity - 0.008f);
                this.minSnowFogIntensity = (float)(this.minSnowFogIntensity + 0.008f);
                this.stormClouds = (float)(this.stormClouds + UnityEngine.Time.deltaTime * 0.011f);
                // Capped at 0.5 further down.
                this.windSnowSoundHandler = (float)(this.windSnowSoundHandler + UnityEngine.Time.deltaTime * 0.01f);
                // Rises 0.0008 per second and is capped at 0.59.
                this.dynamicSnowFade = (float)(this.dynamicSnowFade + UnityEngine.Time.deltaTime * 0.0008f);
                float fadeAlpha = this.fade;
                Color heavyCloudColor = this.heavyClouds.renderer.material.color;
                heavyCloudColor.a = fadeAlpha;
                this.heavyClouds.renderer.material.color = heavyCloudColor;
                float heavyFadeAlpha = this.fade2;
                Color heavyCloudLayer = this.heavyCloudsLayer1.renderer.material.color;
                heavyCloudLayer.a = heavyFadeAlpha;
                this.heavyCloudsLayer1.renderer.material.color = heavyCloudLayer;
                if (!@global.g_UseSkybox)
                {
                    this.heavyClouds.renderer.enabled = true;
                    this.heavyCloudsLayer1.renderer.enabled = true;
                }
                if (!(this.fade2 < 0.25f))
                {
                    this.fade2 = 0.25f;
                }
                // A higher cap than the warm branches' floor of 0.25.
                if (!(this.dynamicSnowFade < 0.59f))
                {
                    this.dynamicSnowFade = 0.59f;
                }
                if (!(this.butterfliesFade > 0))
                {
                    this.butterfliesFade = 0;
                }
                if (!(this.windyLeavesFade > 0))
                {
                    this.windyLeavesFade = 0;
                }
                this.snow.particleEmitter.minEmission = this.minSnowIntensity;
                this.snow.particleEmitter.maxEmission = this.minSnowIntensity;
                this.rain.particleEmitter.minEmission = this.minRainIntensity;
                this.rain.particleEmitter.maxEmission = this.minRainIntensity;
                this.windyLeaves.particleEmitter.minEmission = this.windyLeavesFade;
                this.windyLeaves.particleEmitter.maxEmission = this.windyLeavesFade;
                // Lowers fog density by 0.00012 per second down to the fogDensity floor; SetFog
                // then applies its own rule at the end.
                UnityEngine.RenderSettings.fogDensity = (float)(UnityEngine.RenderSettings.fogDensity - 0.00012f * UnityEngine.Time.deltaTime);
                if (!(UnityEngine.RenderSettings.fogDensity > this.fogDensity))
                {
                    UnityEngine.RenderSettings.fogDensity = this.fogDensity;
                }
                if (!(@global.g_SoundVolume > 0))
                {
                    this.rainSound.audio.volume = 0;
                    this.windSound.audio.volume = 0;
                    this.windSnowSound.audio.volume = 0;
                }
                else
                {
                    // In this snow branch every sound fades out, the wind-snow sound included.
                    this.rainSound.audio.volume = (float)(this.rainSound.audio.volume - UnityEngine.Time.deltaTime * 0.07f);
                    this.windSnowSound.audio.volume = (float)(this.windSnowSound.audio.volume - UnityEngine.Time.deltaTime * 0.04f);
                    this.windSound.audio.volume = (float)(this.windSound.audio.volume - UnityEngine.Time.deltaTime * 0.04f);
                }
                if (!(this.windSnowSoundHandler < 0.5f))
                {
                    this.windSnowSoundHandler = 0.5f;
                }
                ((UniStormThunder_JS) this.GetComponent(typeof(UniStormThunder_JS))).enabled = false;
                if (!(this.minRainIntensity > 0))
                {
                    this.minRainIntensity = 0;
                }
                if (!(this.minFogIntensity > 0))
                {
                    this.minFogIntensity = 0;
                }
                if (!(this.minSnowIntensity < this.maxLightSnowIntensity))
                {
                    this.minSnowIntensity = this.maxLightSnowIntensity;
                }
                if (!(this.stormClouds < 0.55f))
                {
                    this.stormClouds = 0.55f;
                }
                // The sun goes off once the overcast is 40 percent in; other steps later in the
                // frame may still change it.
                if (!(this.fade < 0.4f))
                {
                    this.sun.enabled = false;
                }
                if (!(this.fade < 1))
                {
                    this.fade = 1;
                    this.lightClouds1.SetActive(false);
                    this.lightClouds2.SetActive(false);
                    this.lightClouds3.SetActive(false);
                    this.highClouds1.SetActive(false);
                    this.highClouds2.SetActive(false);
                }
                if (!(this.fadeStormClouds < 1))
                {
                    this.fadeStormClouds = 1;
                }
                if (!(this.time < 1))
                {
                    this.time = 1;
                }
                if (!(this.dayLength < 0) && !(this.dayLength > 15))
                {
                    this.fade = 1;
                }
            }
            // Light rain: rain ramps toward maxLightRainIntensity, mist toward its light-rain cap,
            // snow winds down, and the rain and wind sounds rise.
            if (this.temperature >= 33)
            {
                this.fade = (float)(this.fade + UnityEngine.Time.deltaTime * 0.04f);
                this.fade2 = (float)(this.fade2 + UnityEngine.Time.deltaTime * 0.04f);
                this.butterfliesFade = (float)(this.butterfliesFade - 0.04f);
                this.windyLeavesFade = (float)(this.windyLeavesFade - 0.04f);
                this.fadeStormClouds = (float)(this.fadeStormClouds + UnityEngine.Time.deltaTime * 0.04f);
                // Falls 0.4 per call, reaching 0 within a few frames, then floored.
                this.fadeHorizon = (float)(this.fadeHorizon - 0.4f);
                this.windControl = (float)(this.windControl + UnityEngine.Time.deltaTime * 0.009f);
                this.time = (float)(this.time + UnityEngine.Time.deltaTime * 0.14f);
                this.sunShaftFade = (float)(this.sunShaftFade - UnityEngine.Time.deltaTime * 0.14f);
                this.sunIntensity = (float)(this.sunIntensity - 0.005f);
                // At 0.3 per call, rain reaches the default cap of 400 after about 1334 calls,
                // about 22 seconds at 60 frames per second.
                this.minRainIntensity = (float)(this.minRainIntensity + 0.3f);
                // At 0.002 per call, mist reaches the default cap of 4 after 2000 calls.
                this.minFogIntensity = (float)(this.minFogIntensity + 0.002f);
                this.minSnowFogIntensity = (float)(this.minSnowFogIntensity - 0.024f);
                this.minSnowIntensity = (float)(this.minSnowIntensity - 0.1f);
                this.stormClouds = (float)(this.stormClouds + UnityEngine.Time.deltaTime * 0.011f);
                this.overrideFog = false;
                this.dynamicSnowFade = (float)(this.dynamicSnowFade - UnityEngine.Time.deltaTime * 0.0095f);
                float fadeAlpha = this.fade;
                Color heavyCloudColor = this.heavyClouds.renderer.material.color;
                heavyCloudColor.a = fadeAlpha;
                this.heavyClouds.renderer.material.color = heavyCloudColor;
                float heavyFadeAlpha = this.fade2;
                Color heavyCloudLayer = this.heavyCloudsLayer1.renderer.material.color;
                heavyCloudLayer.a = heavyFadeAlpha;
                this.heavyCloudsLayer1.renderer.material.color = heavyCloudLayer;
                if (!@global.g_UseSkybox)
                {
                    this.heavyClouds.renderer.enabled = true;
                    this.heavyCloudsLayer1.renderer.enabled = true;
                }
                if (!(this.fadeHorizon > 0))
                {
                    this.fadeHorizon = 0;
                }
                if (!(this.fade2 < 0.25f))
                {
                    this.fade2 = 0.25f;
                }
                if (!(this.dynamicSnowFade > 0.25f))
                {
                    this.dynamicSnowFade = 0.25f;
                }
                if (!(this.butterfliesFade > 0))
                {
                    this.butterfliesFade = 0;
                }
                this.snow.particleEmitter.minEmission = this.minSnowIntensity;
                this.snow.particleEmitter.maxEmission = this.minSnowIntensity;
                this.rain.particleEmitter.minEmission = this.minRainIntensity;
                this.rain.particleEmitter.maxEmission = this.minRainIntensity;
                this.windyLeaves.particleEmitter.minEmission = this.windyLeavesFade;
                this.windyLeaves.particleEmitter.maxEmission = this.windyLeavesFade;
                UnityEngine.RenderSettings.fogDensity = (float)(UnityEngine.RenderSettings.fogDensity - 0.00012f * UnityEngine.Time.deltaTime);
                if (!(UnityEngine.RenderSettings.fogDensity > this.fogDensity))
                {
                    UnityEngine.RenderSettings.fogDensity = this.fogDensity;
                }
                if (!(this.minSnowIntensity > 0))
                {
                    this.minSnowIntensity = 0;
                }
                if (!(this.minSnowFogIntensity > 0))
                {
                    this.minSnowFogIntensity = 0;
                }
                if (!(@global.g_SoundVolume > 0))
                {
                    this.rainSound.audio.volume = 0;
                    this.windSound.audio.volume = 0;
                    this.windSnowSound.audio.volume = 0;
                }
                else
                {
                    // Rain and wind sounds rise 0.01 per second. Rain is capped at 0.3 below,
                    // which takes 30 seconds from silence; wind has only a floor here.
                    this.rainSound.audio.volume = (float)(this.rainSound.audio.volume + UnityEngine.Time.deltaTime * 0.01f);
                    this.windSound.audio.volume = (float)(this.windSound.audio.volume + UnityEngine.Time.deltaTime * 0.01f);
                    this.windSnowSound.audio.volume = (float)(this.windSnowSound.audio.volume - UnityEngine.Time.deltaTime * 0.04f);
                }
                ((UniStormThunder_JS) this.GetComponent(typeof(UniStormThunder_JS))).enabled = false;
                if (!(this.stormClouds < 0.55f))
                {
                    this.stormClouds = 0.55f;
                }
                // Caps rain at the light-rain limit; storm limits are used by codes 3 and 12.
                if (!(this.minRainIntensity < this.maxLightRainIntensity))
                {
                    this.minRainIntensity = this.maxLightRainIntensity;
                }
                if (!(this.minFogIntensity < this.maxLightRainMistCloudsIntensity))
                {
                    this.minFogIntensity = this.maxLightRainMistCloudsIntensity;
                }
                // This branch turns the sun off earlier than the snow branch, once fade reaches
                // 0.15.
                if (!(this.fade < 0.15f))
                {
                    this.sun.enabled = false;
                }
                if (!(this.fade < 1))
                {
                    this.fade = 1;
                    // Setting the legacy active property deactivates the GameObject, the same as
                    // the SetActive(false) calls in the earlier branches.
                    this.lightClouds1.active = false;
                    this.lightClouds2.active = false;
                    this.lightClouds3.active = false;
                    this.highClouds1.active = false;
                    this.highClouds2.active = false;
                }
                if (!(this.fadeStormClouds < 1))
                {
                    this.fadeStormClouds = 1;
                }
                // Keeps the wind volume from going negative.
                if (!(this.windSound.audio.volume > 0))
                {
                    this.windSound.audio.volume = 0;
                }
                if (!(this.rainSound.audio.volume < 0.3f))
                {
                    this.rainSound.audio.volume = 0.3f;
                }
                // Caps this ramp at 0.5, half the cap used in the other overcast branches.
                if (!(this.time < 0.5f))
                {
                    this.time = 0.5f;
                }
                if (!(this.dayLength < 0) && !(this.dayLength > 15))
                {
                    this.fade = 1;
                }
            }
        }
        // Splits on temperature like code 2: 32 or below gives a snow storm, 33 or above a
        // thunderstorm.
        if (this.weatherForecaster == 3)
        {
            // Snow storm: snow ramps toward maxSnowStormIntensity, the wind-snow sound rises, rain
            // and other sounds fade, and thunder stays off.
            if (this.temperature <= 32)
            {
                this.fade = (float)(this.fade + UnityEngine.Time.deltaTime * 0.04f);
                this.fade2 = (float)(this.fade2 + UnityEngine.Time.deltaTime * 0.04f);
                this.butterfliesFade = (float)(this.butterfliesFade - 0.04f);
                this.windyLeavesFade = (float)(this.windyLeavesFade - 0.04f);
                this.fadeHorizonController = (float)(this.fadeHorizonController + UnityEngine.Time.deltaTime * 0.04f);
                this.fadeStormClouds = (float)(this.fadeStormClouds + UnityEngine.Time.deltaTime * 0.04f);
                this.time = (float)(this.time + UnityEngine.Time.deltaTime * 0.0014f);
                this.windControlUp = (float)(this.windControlUp + 1);
                this.sunShaftFade = (float)(this.sunShaftFade - UnityEngine.Time.deltaTime * 0.14f);
                this.minRainIntensity = (float)(this.minRainIntensity - 0.1f);
                // At 0.2 per call, snow reaches the default cap of 1000 after 5000 calls, about 83
                // seconds at 60 frames per second.
                this.minSnowIntensity = (float)(this.minSnowIntensity + 0.2f);
                this.minFogIntensity = (float)(this.minFogIntensity - 0.008f);
                // Snow-mist grows 0.01 per call and has no upper cap in this branch.
                this.minSnowFogIntensity = (float)(this.minSnowFogIntensity + 0.01f);
                this.stormClouds = (float)(this.stormClouds + UnityEngine.Time.deltaTime * 0.011f);
                this.dynamicSnowFade = (float)(this.dynamicSnowFade + UnityEngine.Time.deltaTime * 0.0012f);
                this.sunIntensity = (float)(this.sunIntensity - 0.005f);
                if (!@global.g_UseSkybox)
                {
                    this.heavyClouds.renderer.enabled = true;
                    this.heavyCloudsLayer1.renderer.enabled = true;
                }
                float fadeAlpha = this.fade;
                Color heavyCloudColor = this.heavyClouds.renderer.material.color;
                heavyCloudColor.a = fadeAlpha;
                this.heavyClouds.renderer.material.color = heavyCloudColor;
                float heavyFadeAlpha = this.fade2;
                Color heavyCloudLayer = this.heavyCloudsLayer1.renderer.material.color;
                heavyCloudLayer.a = heavyFadeAlpha;
                this.heavyCloudsLayer1.renderer.material.color = heavyCloudLayer;
                if (!(this.fade2 < 0.25f))
                {
                    this.fade2 = 0.25f;
                }
                if (!(this.butterfliesFade > 0))
                {
                    this.butterfliesFade = 0;
                }
                if (!(this.windyLeavesFade > 0))
                {
                    this.windyLeavesFade = 0;
                }
                this.snow.particleEmitter.minEmission = this.minSnowIntensity;
                this.snow.particleEmitter.maxEmission = this.minSnowIntensity;
                this.rain.particleEmitter.minEmission = this.minRainIntensity;
                this.rain.particleEmitter.maxEmission = this.minRainIntensity;
                this.windyLeaves.particleEmitter.minEmission = this.windyLeavesFade;
                this.windyLeaves.particleEmitter.maxEmission = this.windyLeavesFade;
                UnityEngine.RenderSettings.fogDensity = (float)(UnityEngine.RenderSettings.fogDensity - 0.00012f * UnityEngine.Time.deltaTime);
                if (!(UnityEngine.RenderSettings.fogDensity > this.fogDensity))
                {
                    UnityEngine.RenderSettings.fogDensity = this.fogDensity;
                }
                if (!(this.dynamicSnowFade < 0.59f))
                {
                    this.dynamicSnowFade = 0.59f;
                }
                if (!(@global.g_SoundVolume > 0))
                {
                    this.rainSound.audio.volume = 0;
                    this.windSound.audio.volume = 0;
                    this.windSnowSound.audio.volume = 0;
                }
                else
                {
                    this.rainSound.audio.volume = (float)(this.rainSound.audio.volume - UnityEngine.Time.deltaTime * 0.07f);
                    // Only the wind-snow sound rises here, at 0.01 per second.
                    this.windSnowSound.audio.volume = (float)(this.windSnowSound.audio.volume + UnityEngine.Time.deltaTime * 0.01f);
                    this.windSound.audio.volume = (float)(this.windSound.audio.volume - UnityEngine.Time.deltaTime * 0.04f);
                }
                ((UniStormThunder_JS) this.GetComponent(typeof(UniStormThunder_JS))).enabled = false;
                if (!(this.minRainIntensity > 0))
                {
                    this.minRainIntensity = 0;
                }
                if (!(this.minFogIntensity > 0))
                {
                    this.minFogIntensity = 0;
                }
                // The snow storm uses the larger snow cap.
                if (!(this.minSnowIntensity < this.maxSnowStormIntensity))
                {
                    this.minSnowIntensity = this.maxSnowStormIntensity;
                }
                if (!(this.stormClouds < 0.55f))
                {
                    this.stormClouds = 0.55f;
                }
                if (!(this.fade < 1))
                {
                    this.fade = 1;
                    this.lightClouds1.active = false;
                    this.lightClouds2.active = false;
                    this.lightClouds3.active = false;
                    this.highClouds1.active = false;
                    this.highClouds2.active = false;
                }
                if (!(this.fadeStormClouds < 1))
                {
                    this.fadeStormClouds = 1;
                }
                if (!(this.time < 1))
                {
                    this.time = 1;
                }
                if (!(this.dayLength < 0) && !(this.dayLength > 15))
                {
                    this.fade = 1;
                }
            }
            // Thunderstorm: rain and mist ramp toward the storm caps, rain and wind sounds rise,
            // and the thunder component is turned on.
            if (this.temperature >= 33)
            {
                this.fade = (float)(this.fade + UnityEngine.Time.deltaTime * 0.04f);
                this.fade2 = (float)(this.fade2 + UnityEngine.Time.deltaTime * 0.04f);
                this.butterfliesFade = (float)(this.butterfliesFade - 0.04f);
                this.windyLeavesFade = (float)(this.windyLeavesFade - 0.04f);
                this.fadeHorizonController = (float)(this.fadeHorizonController + UnityEngine.Time.deltaTime * 0.04f);
                this.fadeStormClouds = (float)(this.fadeStormClouds + UnityEngine.Time.deltaTime * 0.04f);
                this.time = (float)(this.time + UnityEngine.Time.deltaTime * 0.0014f);
                this.windControlUp = (float)(this.windControlUp + 1);
                this.sunShaftFade = (float)(this.sunShaftFade - UnityEngine.Time.deltaTime * 0.14f);
                // At 0.3 per call, rain reaches the default cap of 1000 after about 3334 calls.
                // Mist at 0.008 per call reaches its default cap of 15 after 1875 calls.
                this.minRainIntensity = (float)(this.minRainIntensity + 0.3f);
                this.minFogIntensity = (float)(this.minFogIntensity + 0.008f);
                this.minSnowFogIntensity = (float)(this.minSnowFogIntensity - 0.024f);
                this.minSnowIntensity = (float)(this.minSnowIntensity - 0.1f);
                this.stormClouds = (float)(this.stormClouds + UnityEngine.Time.deltaTime * 0.011f);
                this.sunIntensity = (float)(this.sunIntensity - 0.005f);
                this.dynamicSnowFade = (float)(this.dynamicSnowFade - UnityEngine.Time.deltaTime * 0.0095f);
                if (!@global.g_UseSkybox)
                {
                    this.heavyClouds.renderer.enabled = true;
                    this.heavyCloudsLayer1.renderer.enabled = true;
                }
                if (!(this.dynamicSnowFade > 0.25f))
                {
                    this.dynamicSnowFade = 0.25f;
                }
                float fadeAlpha = this.fade;
                Color heavyCloudColor = this.heavyClouds.renderer.material.color;
                heavyCloudColor.a = fadeAlpha;
                this.heavyClouds.renderer.material.color = heavyCloudColor;
                float heavyFadeAlpha = this.fade2;
                Color heavyCloudLayer = this.heavyCloudsLayer1.renderer.material.color;
                heavyCloudLayer.a = heavyFadeAlpha;
                this.heavyCloudsLayer1.renderer.material.color = heavyCloudLayer;
                if (!(this.fade2 < 0.25f))
                {
                    this.fade2 = 0.25f;
                }
                if (!(this.butterfliesFade > 0))
                {
                    this.butterfliesFade = 0;
                }
                this.snow.particleEmitter.minEmission = this.minSnowIntensity;
                this.snow.particleEmitter.maxEmission = this.minSnowIntensity;
                this.rain.particleEmitter.minEmission = this.minRainIntensity;
                this.rain.particleEmitter.maxEmission = this.minRainIntensity;
                this.windyLeaves.particleEmitter.minEmission = this.windyLeavesFade;
                this.windyLeaves.particleEmitter.maxEmission = this.windyLeavesFade;
                UnityEngine.RenderSettings.fogDensity = (float)(UnityEngine.RenderSettings.fogDensity - 0.00012f * UnityEngine.Time.deltaTime);
                if (!(UnityEngine.RenderSettings.fogDensity > this.fogDensity))
                {
                    UnityEngine.RenderSettings.fogDensity = this.fogDensity;
                }
                if (!(this.minSnowIntensity > 0))
                {
                    this.minSnowIntensity = 0;
                }
                if (!(this.minSnowFogIntensity > 0))
                {
                    this.minSnowFogIntensity = 0;
                }
                if (!(@global.g_SoundVolume > 0))
                {
                    this.rainSound.audio.volume = 0;
                    this.windSound.audio.volume = 0;
                    this.windSnowSound.audio.volume = 0;
                }
                else
                {
                    // Rain and wind volumes rise 0.01 per second with no cap in this branch.
                    this.rainSound.audio.volume = (float)(this.rainSound.audio.volume + UnityEngine.Time.deltaTime * 0.01f);
                    this.windSound.audio.volume = (float)(this.windSound.audio.volume + UnityEngine.Time.deltaTime * 0.01f);
                    this.windSnowSound.audio.volume = (float)(this.windSnowSound.audio.volume - UnityEngine.Time.deltaTime * 0.04f);
                }
                ((UniStormThunder_JS) this.GetComponent(typeof(UniStormThunder_JS))).enabled = true;
                // Only this warm storm branch enables the thunder component and every other branch
                // disables it, so thunder stops on the first frame after the code changes or
                // temperature falls to 32 or below.
                if (!(this.minRainIntensity < this.maxStormRainIntensity))
                {
                    this.minRainIntensity = this.maxStormRainIntensity;
                }
                if (!(this.minFogIntensity < this.maxStormMistCloudsIntensity))
                {
                    this.minFogIntensity = this.maxStormMistCloudsIntensity;
                }
                if (!(this.stormClouds < 0.55f))
                {
                    this.stormClouds = 0.55f;
                }
                if (!(this.fade2 < 0.25f))
                {
                    this.fade2 = 0.25f;
                }
                if (!(this.fade < 1))
                {
                    this.fade = 1;
                    this.lightClouds1.active = false;
                    this.lightClouds2.active = false;
                    this.lightClouds3.active = false;
                    this.highClouds1.active = false;
                    this.highClouds2.active = false;
                }
                if (!(this.fadeStormClouds < 1))
                {
                    this.fadeStormClouds = 1;
                }
                if (!(this.time < 1))
                {
                    this.time = 1;
                }
                if (!(this.dayLength < 0) && !(this.dayLength > 15))
                {
                    this.fade = 1;
                }
            }
        }
        // Partly cloudy 1: heavy clouds fade out, every light and high cloud object is activated,
        // and only lightClouds1's renderer is shown. Precipitation, mist and sounds wind down, and
        // the sun is switched on.
        if (this.weatherForecaster == 4)
        {
            this.fade = (float)(this.fade - UnityEngine.Time.deltaTime * 0.04f);
            this.fade2 = (float)(this.fade2 - UnityEngine.Time.deltaTime * 0.01f);
            this.butterfliesFade = (float)(this.butterfliesFade - 0.04f);
            this.windyLeavesFade = (float)(this.windyLeavesFade - 0.04f);
            this.fadeStormClouds = (float)(this.fadeStormClouds - UnityEngine.Time.deltaTime * 0.04f);
            // Falls one full unit per second, much faster than the 0.01 per second rise of the
            // fog, cloudy and clear codes.
            this.windControl = (float)(this.windControl - UnityEngine.Time.deltaTime);
            this.time = (float)(this.time - UnityEngine.Time.deltaTime * 0.14f);
            // Rises 0.14 per second with no clamp in the shown code.
            this.sunShaftFade = (float)(this.sunShaftFade + UnityEngine.Time.deltaTime * 0.14f);
            this.minRainIntensity = (float)(this.minRainIntensity - 0.1f);
            this.minFogIntensity = (float)(this.minFogIntensity - 0.04f);
            this.minSnowFogIntensity = (float)(this.minSnowFogIntensity - 0.024f);
            this.minSnowIntensity = (float)(this.minSnowIntensity - 0.1f);
            this.stormClouds = (float)(this.stormClouds - UnityEngine.Time.deltaTime * 0.011f);
            // Raises the sun multiplier by 0.005 per call; Update caps it at maxSunIntensity.
            this.sunIntensity = (float)(this.sunIntensity + 0.005f);
            this.sun.enabled = true;
            this.dynamicSnowFade = (float)(this.dynamicSnowFade - UnityEngine.Time.deltaTime * 0.0095f);
            this.overrideFog = false;
            float fadeAlpha = this.fade;
            Color heavyCloudColor = this.heavyClouds.renderer.material.color;
            heavyCloudColor.a = fadeAlpha;
            this.heavyClouds.renderer.material.color = heavyCloudColor;
            float heavyFadeAlpha = this.fade2;
            Color heavyCloudLayer = this.heavyCloudsLayer1.renderer.material.color;
            heavyCloudLayer.a = heavyFadeAlpha;
            this.heavyCloudsLayer1.renderer.material.color = heavyCloudLayer;
            // When the overcast has fully faded, the heavy layers are hidden as well as
            // transparent.
            if (!(this.fade > 0))
            {
                this.fade = 0;
                this.heavyClouds.renderer.enabled = false;
                this.heavyCloudsLayer1.renderer.enabled = false;
            }
            if (!(this.fade2 > 0))
            {
                this.fade2 = 0;
            }
            // Layer selection: only lightClouds1 may show, and it stays hidden when
            // global.g_UseSkybox is true. The renderers are set first and their objects activated
            // after, so the selection is already in place when the objects reappear.
            if (!@global.g_UseSkybox)
            {
                this.lightClouds1.renderer.enabled = true;
            }
            this.lightClouds2.renderer.enabled = false;
            this.lightClouds3.renderer.enabled = false;
            // Reactivates objects that an overcast code deactivated at full fade.
            this.lightClouds1.active = true;
            this.lightClouds2.active = true;
            this.lightClouds3.active = true;
            this.highClouds1.active = true;
            this.highClouds2.active = true;
            this.highClouds1.renderer.enabled = false;
            this.highClouds2.renderer.enabled = false;
            this.mostlyCloudyClouds.renderer.enabled = false;
            if (!(this.butterfliesFade > 0))
            {
                this.butterfliesFade = 0;
            }
            if (!(this.windyLeavesFade > 0))
            {
                this.windyLeavesFade = 0;
            }
            this.snow.particleEmitter.minEmission = this.minSnowIntensity;
            this.snow.particleEmitter.maxEmission = this.minSnowIntensity;
            this.rain.particleEmitter.minEmission = this.minRainIntensity;
            this.rain.particleEmitter.maxEmission = this.minRainIntensity;
            this.windyLeaves.particleEmitter.minEmission = this.windyLeavesFade;
            this.windyLeaves.particleEmitter.maxEmission = this.windyLeavesFade;
            if (!(this.dynamicSnowFade > 0.25f))
            {
                this.dynamicSnowFade = 0.25f;
            }
            if (!(this.minRainIntensity > 0))
            {
                this.minRainIntensity = 0;
            }
            if (!(this.minSnowIntensity > 0))
            {
                this.minSnowIntensity = 0;
            }
            if (!(this.minSnowFogIntensity > 0))
            {
                this.minSnowFogIntensity = 0;
            }
            if (!(@global.g_SoundVolume > 0))
            {
                this.rainSound.audio.volume = 0;
                this.windSound.audio.volume = 0;
                this.windSnowSound.audio.volume = 0;
            }
            else
            {
                this.rainSound.audio.volume = (float)(this.rainSound.audio.volume - UnityEngine.Time.deltaTime * 0.07f);
                this.windSound.audio.volume = (float)(this.windSound.audio.volume - UnityEngine.Time.deltaTime * 0.04f);
                this.windSnowSound.audio.volume = (float)(this.windSnowSound.audio.volume - UnityEngine.Time.deltaTime * 0.04f);
            }
            ((UniStormThunder_JS) this.GetComponent(typeof(UniStormThunder_JS))).enabled = false;
            // Floors for the ramps that this branch lowers without a cap of its own.
            if (!(this.stormClouds > 0))
            {
                this.stormClouds = 0;
            }
            if (!(this.minFogIntensity > 0))
            {
                this.minFogIntensity = 0;
            }
            if (!(this.fadeStormClouds > 0))
            {
                this.fadeStormClouds = 0;
            }
            if (!(this.time > 0))
            {
                this.time = 0;
            }
            UnityEngine.RenderSettings.fogDensity = (float)(UnityEngine.RenderSettings.fogDensity - 0.00012f * UnityEngine.Time.deltaTime);
            if (!(UnityEngine.RenderSettings.fogDensity > this.fogDensity))
            {
                UnityEngine.RenderSettings.fogDensity = this.fogDensity;
            }
            // With a day length of 15 seconds or less, the overcast disappears at once instead of
            // over 25 seconds.
            if (!(this.dayLength < 0) && !(this.dayLength > 15))
            {
                this.fade = 0;
            }
        }
        // Partly cloudy 2: same as code 4, except that only lightClouds2's renderer is shown and
        // clearClouds falls one unit per second.
        if (this.weatherForecaster == 5)
        {
            this.fade = (float)(this.fade - UnityEngine.Time.deltaTime * 0.04f);
            this.fade2 = (float)(this.fade2 - UnityEngine.Time.deltaTime * 0.01f);
            this.butterfliesFade = (float)(this.butterfliesFade - 0.04f);
            this.windyLeavesFade = (float)(this.windyLeavesFade - 0.04f);
            this.fadeStormClouds = (float)(this.fadeStormClouds - UnityEngine.Time.deltaTime * 0.04f);
            this.windControl = (float)(this.windControl - UnityEngine.Time.deltaTime);
            this.time = (float)(this.time - UnityEngine.Time.deltaTime * 0.14f);
            this.sunShaftFade = (float)(this.sunShaftFade + UnityEngine.Time.deltaTime * 0.14f);
            this.minRainIntensity = (float)(this.minRainIntensity - 0.1f);
            this.minFogIntensity = (float)(this.minFogIntensity - 0.04f);
            this.minSnowFogIntensity = (float)(this.minSnowFogIntensity - 0.024f);
            this.minSnowIntensity = (float)(this.minSnowIntensity - 0.1f);
            // Falls one unit per second, with no clamp.
            this.clearClouds = (float)(this.clearClouds - UnityEngine.Time.deltaTime * 1);
            this.stormClouds = (float)(this.stormClouds - UnityEngine.Time.deltaTime * 0.011f);
            this.sunIntensity = (float)(this.sunIntensity + 0.005f);
            this.sun.enabled = true;
            this.dynamicSnowFade = (float)(this.dynamicSnowFade - UnityEngine.Time.deltaTime * 0.0095f);
            this.overrideFog = false;
            float fadeAlpha = this.fade;
            Color heavyCloudColor = this.heavyClouds.renderer.material.color;
            heavyCloudColor.a = fadeAlpha;
            this.heavyClouds.renderer.material.color = heavyCloudColor;
            float heavyFadeAlpha = this.fade2;
            Color heavyCloudLayer = this.heavyCloudsLayer1.renderer.material.color;
            heavyCloudLayer.a = heavyFadeAlpha;
            this.heavyCloudsLayer1.renderer.material.color = heavyCloudLayer;
            if (!(this.fade > 0))
            {
                this.fade = 0;
                this.heavyClouds.renderer.enabled = false;
                this.heavyCloudsLayer1.renderer.enabled = false;
            }
            if (!(this.fade2 > 0))
            {
                this.fade2 = 0;
            }
            // Only lightClouds2 is left visible, and only when the skybox option is off.
            this.lightClouds1.renderer.enabled = false;
            if (!@global.g_UseSkybox)
            {
                this.lightClouds2.renderer.enabled = true;
            }
            this.lightClouds3.renderer.enabled = false;
            this.lightClouds1.active = true;
            this.lightClouds2.active = true;
            this.lightClouds3.active = true;
            this.highClouds1.active = true;
            this.highClouds2.active = true;
            this.highClouds1.renderer.enabled = false;
            this.highClouds2.renderer.enabled = false;
            this.mostlyCloudyClouds.renderer.enabled = false;
            if (!(this.butterfliesFade > 0))
            {
                this.butterfliesFade = 0;
            }
            if (!(this.windyLeavesFade > 0))
            {
                this.windyLeavesFade = 0;
            }
            this.snow.particleEmitter.minEmission = this.minSnowIntensity;
            this.snow.particleEmitter.maxEmission = this.minSnowIntensity;
            this.rain.particleEmitter.minEmission = this.minRainIntensity;
            this.rain.particleEmitter.maxEmission = this.minRainIntensity;
            this.windyLeaves.particleEmitter.minEmission = this.windyLeavesFade;
            this.windyLeaves.particleEmitter.maxEmission = this.windyLeavesFade;
            if (!(this.dynamicSnowFade > 0.25f))
            {
                this.dynamicSnowFade = 0.25f;
            }
            if (!(this.minRainIntensity > 0))
            {
                this.minRainIntensity = 0;
            }
            if (!(this.minSnowIntensity > 0))
            {
                this.minSnowIntensity = 0;
            }
            if (!(this.minSnowFogIntensity > 0))
            {
                this.minSnowFogIntensity = 0;
            }
            if (!(@global.g_SoundVolume > 0))
            {
                this.rainSound.audio.volume = 0;
                this.windSound.audio.volume = 0;
                this.windSnowSound.audio.volume = 0;
            }
            else
            {
                this.rainSound.audio.volume = (float)(this.rainSound.audio.volume - UnityEngine.Time.deltaTime * 0.07f);
                this.windSound.audio.volume = (float)(this.windSound.audio.volume - UnityEngine.Time.deltaTime * 0.04f);
                this.windSnowSound.audio.volume = (float)(this.windSnowSound.audio.volume - UnityEngine.Time.deltaTime * 0.04f);
            }
            ((UniStormThunder_JS) this.GetComponent(typeof(UniStormThunder_JS))).enabled = false;
            if (!(this.stormClouds > 0))
            {
                this.stormClouds = 0;
            }
            if (!(this.minFogIntensity > 0))
            {
                this.minFogIntensity = 0;
            }
            if (!(this.fadeStormClouds > 0))
            {
                this.fadeStormClouds = 0;
            }
            if (!(this.time > 0))
            {
                this.time = 0;
            }
            this.sun.enabled = true;
            UnityEngine.RenderSettings.fogDensity = (float)(UnityEngine.RenderSettings.fogDensity - 0.00012f * UnityEngine.Time.deltaTime);
            if (!(UnityEngine.RenderSettings.fogDensity > this.fogDensity))
            {
                UnityEngine.RenderSettings.fogDensity = this.fogDensity;
            }
            if (!(this.dayLength < 0) && !(this.dayLength > 15))
            {
                this.fade = 0;
            }
        }
        // Partly cloudy 3: same as code 5, except that only lightClouds3's renderer is shown.
        if (this.weatherForecaster == 6)
        {
            this.fade = (float)(this.fade - UnityEngine.Time.deltaTime * 0.04f);
            this.fade2 = (float)(this.fade2 - UnityEngine.Time.deltaTime * 0.01f);
            this.butterfliesFade = (float)(this.butterfliesFade - 0.04f);
            this.windyLeavesFade = (float)(this.windyLeavesFade - 0.04f);
            this.fadeStormClouds = (float)(this.fadeStormClouds - UnityEngine.Time.deltaTime * 0.04f);
            this.windControl = (float)(this.windControl - UnityEngine.Time.deltaTime);
            this.time = (float)(this.time - UnityEngine.Time.deltaTime * 0.14f);
            this.sunShaftFade = (float)(this.sunShaftFade + UnityEngine.Time.deltaTime * 0.14f);
            this.minRainIntensity = (float)(this.minRainIntensity - 0.1f);
            this.minFogIntensity = (float)(this.minFogIntensity - 0.04f);
            this.minSnowFogIntensity = (float)(this.minSnowFogIntensity - 0.024f);
            this.minSnowIntensity = (float)(this.minSnowIntensity - 0.1f);
            this.clearClouds = (float)(this.clearClouds - UnityEngine.Time.deltaTime * 1);
            this.stormClouds = (float)(this.stormClouds - UnityEngine.Time.deltaTime * 0.011f);
            this.sunIntensity = (float)(this.sunIntensity + 0.005f);
            this.sun.enabled = true;
            this.dynamicSnowFade = (float)(this.dynamicSnowFade - UnityEngine.Time.deltaTime * 0.0095f);
            this.overrideFog = false;
            float fadeAlpha = this.fade;
            Color heavyCloudColor = this.heavyClouds.renderer.material.color;
            heavyCloudColor.a = fadeAlpha;
            this.heavyClouds.renderer.material.color = heavyCloudColor;
            float heavyFadeAlpha = this.fade2;
            Color heavyCloudLayer = this.heavyCloudsLayer1.renderer.material.color;
            heavyCloudLayer.a = heavyFadeAlpha;
            this.heavyCloudsLayer1.renderer.material.color = heavyCloudLayer;
            if (!(this.fade > 0))
            {
                this.fade = 0;
                this.heavyClouds.renderer.enabled = false;
                this.heavyCloudsLayer1.renderer.enabled = false;
            }
            if (!(this.fade2 > 0))
            {
                this.fade2 = 0;
            }
            // lightClouds3 is the only light layer shown in this code.
            this.lightClouds1.renderer.enabled = false;
            this.lightClouds2.renderer.enabled = false;
            if (!@global.g_UseSkybox)
            {
                this.lightClouds3.renderer.enabled = true;
            }
            this.highClouds1.renderer.enabled = false;
            this.highClouds2.renderer.enabled = false;
            this.mostlyCloudyClouds.renderer.enabled = false;
            this.lightClouds1.active = true;
            this.lightClouds2.active = true;
            this.lightClouds3.active = true;
            this.highClouds1.active = true;
            this.highClouds2.active = true;
            if (!(this.butterfliesFade > 0))
            {
                this.butterfliesFade = 0;
            }
            if (!(this.windyLeavesFade > 0))
            {
                this.windyLeavesFade = 0;
            }
            this.snow.particleEmitter.minEmission = this.minSnowIntensity;
            this.snow.particleEmitter.maxEmission = this.minSnowIntensity;
            this.rain.particleEmitter.minEmission = this.minRainIntensity;
            this.rain.particleEmitter.maxEmission = this.minRainIntensity;
            this.windyLeaves.particleEmitter.minEmission = this.windyLeavesFade;
            this.windyLeaves.particleEmitter.maxEmission = this.windyLeavesFade;
            if (!(this.dynamicSnowFade > 0.25f))
            {
                this.dynamicSnowFade = 0.25f;
            }
            if (!(this.minRainIntensity > 0))
            {
                this.minRainIntensity = 0;
            }
            if (!(this.minSnowIntensity > 0))
            {
                this.minSnowIntensity = 0;
            }
            if (!(this.minSnowFogIntensity > 0))
            {
                this.minSnowFogIntensity = 0;
            }
            if (!(@global.g_SoundVolume > 0))
            {
                this.rainSound.audio.volume = 0;
                this.windSound.audio.volume = 0;
                this.windSnowSound.audio.volume = 0;
            }
            else
            {
                this.rainSound.audio.volume = (float)(this.rainSound.audio.volume - UnityEngine.Time.deltaTime * 0.07f);
                this.windSound.audio.volume = (float)(this.windSound.audio.volume - UnityEngine.Time.deltaTime * 0.04f);
                this.windSnowSound.audio.volume = (float)(this.windSnowSound.audio.volume - UnityEngine.Time.deltaTime * 0.04f);
            }
            ((UniStormThunder_JS) this.GetComponent(typeof(UniStormThunder_JS))).enabled = false;
            if (!(this.stormClouds > 0))
            {
                this.stormClouds = 0;
            }
            if (!(this.minFogIntensity > 0))
            {
                this.minFogIntensity = 0;
            }
            if (!(this.fadeStormClouds > 0))
            {
                this.fadeStormClouds = 0;
            }
            if (!(this.time > 0))
            {
                this.time = 0;
            }
            this.sun.enabled = true;
            UnityEngine.RenderSettings.fogDensity = (float)(UnityEngine.RenderSettings.fogDensity - 0.00012f * UnityEngine.Time.deltaTime);
            if (!(UnityEngine.RenderSettings.fogDensity > this.fogDensity))
            {
                UnityEngine.RenderSettings.fogDensity = this.fogDensity;
            }
            if (!(this.dayLength < 0) && !(this.dayLength > 15))
            {
                this.fade = 0;
            }
        }
        // Clear 1: as the partly cloudy codes, but every light layer is hidden and only
        // highClouds1's renderer may show; clearClouds rises one unit per second.
        if (this.weatherForecaster == 7)
        {
            this.fade = (float)(this.fade - UnityEngine.Time.deltaTime * 0.04f);
            this.fade2 = (float)(this.fade2 - UnityEngine.Time.deltaTime * 0.01f);
            this.butterfliesFade = (float)(this.butterfliesFade - 0.04f);
            this.windyLeavesFade = (float)(this.windyLeavesFade - 0.04f);
            this.fadeStormClouds = (float)(this.fadeStormClouds - UnityEngine.Time.deltaTime * 0.04f);
            this.windControl = (float)(this.windControl + UnityEngine.Time.deltaTime * 0.01f);
            this.time = (float)(this.time - UnityEngine.Time.deltaTime * 0.14f);
            this.sunShaftFade = (float)(this.sunShaftFade + UnityEngine.Time.deltaTime * 0.14f);
            this.sunIntensity = (float)(this.sunIntensity + 0.005f);
            this.minRainIntensity = (float)(this.minRainIntensity - 0.1f);
            this.minFogIntensity = (float)(this.minFogIntensity - 0.04f);
            this.minSnowFogIntensity = (float)(this.minSnowFogIntensity - 0.024f);
            this.minSnowIntensity = (float)(this.minSnowIntensity - 0.1f);
            this.sun.enabled = true;
            this.stormClouds = (float)(this.stormClouds - UnityEngine.Time.deltaTime * 0.011f);
            // Rises one unit per second in both clear codes, with no clamp.
            this.clearClouds = (float)(this.clearClouds + UnityEngine.Time.deltaTime * 1);
            this.overrideFog = false;
            this.dynamicSnowFade = (float)(this.dynamicSnowFade - UnityEngine.Time.deltaTime * 0.0095f);
            float fadeAlpha = this.fade;
            Color heavyCloudColor = this.heavyClouds.renderer.material.color;
            heavyCloudColor.a = fadeAlpha;
            this.heavyClouds.renderer.material.color = heavyCloudColor;
            float heavyFadeAlpha = this.fade2;
            Color heavyCloudLayer = this.heavyCloudsLayer1.renderer.material.color;
            heavyCloudLayer.a = heavyFadeAlpha;
            this.heavyCloudsLayer1.renderer.material.color = heavyCloudLayer;
            if (!(this.fade > 0))
            {
                this.fade = 0;
                this.heavyClouds.renderer.enabled = false;
                this.heavyCloudsLayer1.renderer.enabled = false;
            }
            if (!(this.fade2 > 0))
            {
                this.fade2 = 0;
            }
            if (!(this.dynamicSnowFade > 0.25f))
            {
                this.dynamicSnowFade = 0.25f;
            }
            // All three light layers are hidden; the high layer selected below is the only cloud
            // left.
            this.lightClouds1.renderer.enabled = false;
            this.lightClouds2.renderer.enabled = false;
            this.lightClouds3.renderer.enabled = false;
            if (!@global.g_UseSkybox)
            {
                this.highClouds1.renderer.enabled = true;
            }
            this.highClouds2.renderer.enabled = false;
            this.mostlyCloudyClouds.renderer.enabled = false;
            this.lightClouds1.active = true;
            this.lightClouds2.active = true;
            this.lightClouds3.active = true;
            this.highClouds1.active = true;
            this.highClouds2.active = true;
            if (!(this.butterfliesFade > 0))
            {
                this.butterfliesFade = 0;
            }
            if (!(this.windyLeavesFade > 0))
            {
                this.windyLeavesFade = 0;
            }
            this.snow.particleEmitter.minEmission = this.minSnowIntensity;
            this.snow.particleEmitter.maxEmission = this.minSnowIntensity;
            this.rain.particleEmitter.minEmission = this.minRainIntensity;
            this.rain.particleEmitter.maxEmission = this.minRainIntensity;
            this.windyLeaves.particleEmitter.minEmission = this.windyLeavesFade;
            this.windyLeaves.particleEmitter.maxEmission = this.windyLeavesFade;
            if (!(this.minRainIntensity > 0))
            {
                this.minRainIntensity = 0;
            }
            if (!(this.minSnowIntensity > 0))
            {
                this.minSnowIntensity = 0;
            }
            if (!(this.minSnowFogIntensity > 0))
            {
                this.minSnowFogIntensity = 0;
            }
            if (!(@global.g_SoundVolume > 0))
            {
                this.rainSound.audio.volume = 0;
                this.windSound.audio.volume = 0;
                this.windSnowSound.audio.volume = 0;
            }
            else
            {
                this.rainSound.audio.volume = (float)(this.rainSound.audio.volume - UnityEngine.Time.deltaTime * 0.07f);
                this.windSound.audio.volume = (float)(this.windSound.audio.volume - UnityEngine.Time.deltaTime * 0.04f);
                this.windSnowSound.audio.volume = (float)(this.windSnowSound.audio.volume - UnityEngine.Time.deltaTime * 0.04f);
            }
            ((UniStormThunder_JS) this.GetComponent(typeof(UniStormThunder_JS))).enabled = false;
            if (!(this.minFogIntensity > 0))
            {
                this.minFogIntensity = 0;
            }
            if (!(this.fadeStormClouds > 0))
            {
                this.fadeStormClouds = 0;
            }
            if (!(this.stormClouds > 0))
            {
                this.stormClouds = 0;
            }
            if (!(this.time > 0))
            {
                this.time = 0;
            }
            this.sun.enabled = true;
            UnityEngine.RenderSettings.fogDensity = (float)(UnityEngine.RenderSettings.fogDensity - 0.00012f * UnityEngine.Time.deltaTime);
            if (!(UnityEngine.RenderSettings.fogDensity > this.fogDensity))
            {
                UnityEngine.RenderSettings.fogDensity = this.fogDensity;
            }
            if (!(this.dayLength < 0) && !(this.dayLength > 15))
            {
                this.fade = 0;
            }
        }
        // Clear 2: same as code 7, with highClouds2 as the only visible layer.
        if (this.weatherForecaster == 8)
        {
            this.fade = (float)(this.fade - UnityEngine.Time.deltaTime * 0.04f);
            this.fade2 = (float)(this.fade2 - UnityEngine.Time.deltaTime * 0.01f);
            this.butterfliesFade = (float)(this.butterfliesFade - 0.04f);
            this.windyLeavesFade = (float)(this.windyLeavesFade - 0.04f);
            this.fadeStormClouds = (float)(this.fadeStormClouds - UnityEngine.Time.deltaTime * 0.04f);
            this.windControl = (float)(this.windControl + UnityEngine.Time.deltaTime * 0.01f);
            this.time = (float)(this.time - UnityEngine.Time.deltaTime * 0.14f);
            this.sunShaftFade = (float)(this.sunShaftFade + UnityEngine.Time.deltaTime * 0.14f);
            this.sunIntensity = (float)(this.sunIntensity + 0.005f);
            this.sun.enabled = true;
            this.minRainIntensity = (float)(this.minRainIntensity - 0.1f);
            this.minFogIntensity = (float)(this.minFogIntensity - 0.04f);
            this.minSnowFogIntensity = (float)(this.minSnowFogIntensity - 0.024f);
            this.minSnowIntensity = (float)(this.minSnowIntensity - 0.1f);
            this.stormClouds = (float)(this.stormClouds - UnityEngine.Time.deltaTime * 0.011f);
            this.clearClouds = (float)(this.clearClouds + UnityEngine.Time.deltaTime * 1);
            this.overrideFog = false;
            this.dynamicSnowFade = (float)(this.dynamicSnowFade - UnityEngine.Time.deltaTime * 0.0095f);
            float fadeAlpha = this.fade;
            Color heavyCloudColor = this.heavyClouds.renderer.material.color;
            heavyCloudColor.a = fadeAlpha;
            this.heavyClouds.renderer.material.color = heavyCloudColor;
            float heavyFadeAlpha = this.fade2;
            Color heavyCloudLayer = this.heavyCloudsLayer1.renderer.material.color;
            heavyCloudLayer.a = heavyFadeAlpha;
            this.heavyCloudsLayer1.renderer.material.color = heavyCloudLayer;
            if (!(this.fade > 0))
            {
                this.fade = 0;
                this.heavyClouds.renderer.enabled = false;
                this.heavyCloudsLayer1.renderer.enabled = false;
            }
            if (!(this.fade2 > 0))
            {
                this.fade2 = 0;
            }
            if (!(this.dynamicSnowFade > 0.25f))
            {
                this.dynamicSnowFade = 0.25f;
            }
            // Only highClouds2 may show, when the skybox option is off.
            this.lightClouds1.renderer.enabled = false;
            this.lightClouds2.renderer.enabled = false;
            this.lightClouds3.renderer.enabled = false;
            if (!@global.g_UseSkybox)
            {
                this.highClouds2.renderer.enabled = true;
            }
            this.highClouds1.renderer.enabled = false;
            this.mostlyCloudyClouds.renderer.enabled = false;
            this.lightClouds1.active = true;
            this.lightClouds2.active = true;
            this.lightClouds3.active = true;
            this.highClouds1.active = true;
            this.highClouds2.active = true;
            if (!(this.butterfliesFade > 0))
            {
                this.butterfliesFade = 0;
            }
            if (!(this.windyLeavesFade > 0))
            {
                this.windyLeavesFade = 0;
            }
            this.snow.particleEmitter.minEmission = this.minSnowIntensity;
            this.snow.particleEmitter.maxEmission = this.minSnowIntensity;
            this.rain.particleEmitter.minEmission = this.minRainIntensity;
            this.rain.particleEmitter.maxEmission = this.minRainIntensity;
            this.windyLeaves.particleEmitter.minEmission = this.windyLeavesFade;
            this.windyLeaves.particleEmitter.maxEmission = this.windyLeavesFade;
            if (!(this.minRainIntensity > 0))
            {
                this.minRainIntensity = 0;
            }
            if (!(this.minSnowIntensity > 0))
            {
                this.minSnowIntensity = 0;
            }
            if (!(this.minSnowFogIntensity > 0))
            {
                this.minSnowFogIntensity = 0;
            }
            if (!(@global.g_SoundVolume > 0))
            {
                this.rainSound.audio.volume = 0;
                this.windSound.audio.volume = 0;
                this.windSnowSound.audio.volume = 0;
            }
            else
            {
                this.rainSound.audio.volume = (float)(this.rainSound.audio.volume - UnityEngine.Time.deltaTime * 0.07f);
                this.windSound.audio.volume = (float)(this.windSound.audio.volume - UnityEngine.Time.deltaTime * 0.04f);
                this.windSnowSound.audio.volume = (float)(this.windSnowSound.audio.volume - UnityEngine.Time.deltaTime * 0.04f);
            }
            ((UniStormThunder_JS) this.GetComponent(typeof(UniStormThunder_JS))).enabled = false;
            if (!(this.minFogIntensity > 0))
            {
                this.minFogIntensity = 0;
            }
            if (!(this.fadeStormClouds > 0))
            {
                this.fadeStormClouds = 0;
            }
            if (!(this.stormClouds > 0))
            {
                this.stormClouds = 0;
            }
            if (!(this.time > 0))
            {
                this.time = 0;
            }
            this.sun.enabled = true;
            UnityEngine.RenderSettings.fogDensity = (float)(UnityEngine.RenderSettings.fogDensity - 0.00012f * UnityEngine.Time.deltaTime);
            if (!(UnityEngine.RenderSettings.fogDensity > this.fogDensity))
            {
                UnityEngine.RenderSettings.fogDensity = this.fogDensity;
            }
            if (!(this.dayLength < 0) && !(this.dayLength > 15))
            {
                this.fade = 0;
            }
        }
        // Mostly cloudy: heavy clouds fade out, and every light and high renderer is hidden in
        // favour of mostlyCloudyClouds. The active state of the light and high objects is left as
        // it was, so objects deactivated by an overcast code stay inactive here.
        if (this.weatherForecaster == 11)
        {
            this.fade = (float)(this.fade - UnityEngine.Time.deltaTime * 0.04f);
            this.fade2 = (float)(this.fade2 - UnityEngine.Time.deltaTime * 0.01f);
            this.butterfliesFade = (float)(this.butterfliesFade - 0.04f);
            this.windyLeavesFade = (float)(this.windyLeavesFade - 0.04f);
            this.fadeStormClouds = (float)(this.fadeStormClouds - UnityEngine.Time.deltaTime * 0.04f);
            this.windControl = (float)(this.windControl - UnityEngine.Time.deltaTime);
            this.time = (float)(this.time - UnityEngine.Time.deltaTime * 0.14f);
            this.sunShaftFade = (float)(this.sunShaftFade + UnityEngine.Time.deltaTime * 0.14f);
            this.minRainIntensity = (float)(this.minRainIntensity - 0.1f);
            this.minFogIntensity = (float)(this.minFogIntensity - 0.04f);
            this.minSnowFogIntensity = (float)(this.minSnowFogIntensity - 0.024f);
            this.minSnowIntensity = (float)(this.minSnowIntensity - 0.1f);
            this.stormClouds = (float)(this.stormClouds - UnityEngine.Time.deltaTime * 0.011f);
            this.sunIntensity = (float)(this.sunIntensity + 0.005f);
            this.sun.enabled = true;
            this.dynamicSnowFade = (float)(this.dynamicSnowFade - UnityEngine.Time.deltaTime * 0.0095f);
            this.overrideFog = false;
            float fadeAlpha = this.fade;
            Color heavyCloudColor = this.heavyClouds.renderer.material.color;
            heavyCloudColor.a = fadeAlpha;
            this.heavyClouds.renderer.material.color = heavyCloudColor;
            float heavyFadeAlpha = this.fade2;
            Color heavyCloudLayer = this.heavyCloudsLayer1.renderer.material.color;
            heavyCloudLayer.a = heavyFadeAlpha;
            this.heavyCloudsLayer1.renderer.material.color = heavyCloudLayer;
            if (!(this.fade > 0))
            {
                this.fade = 0;
                this.heavyClouds.renderer.enabled = false;
                this.heavyCloudsLayer1.renderer.enabled = false;
            }
            if (!(this.fade2 > 0))
            {
                this.fade2 = 0;
            }
            // Hides all five light and high renderers, leaving the single mostly cloudy layer.
            this.lightClouds1.renderer.enabled = false;
            this.lightClouds2.renderer.enabled = false;
            this.lightClouds3.renderer.enabled = false;
            this.highClouds1.renderer.enabled = false;
            this.highClouds2.renderer.enabled = false;
            if (!@global.g_UseSkybox)
            {
                this.mostlyCloudyClouds.renderer.enabled = true;
            }
            if (!(this.butterfliesFade > 0))
            {
                this.butterfliesFade = 0;
            }
            if (!(this.windyLeavesFade > 0))
            {
                this.windyLeavesFade = 0;
            }
            this.snow.particleEmitter.minEmission = this.minSnowIntensity;
            this.snow.particleEmitter.maxEmission = this.minSnowIntensity;
            this.rain.particleEmitter.minEmission = this.minRainIntensity;
            this.rain.particleEmitter.maxEmission = this.minRainIntensity;
            this.windyLeaves.particleEmitter.minEmission = this.windyLeavesFade;
            this.windyLeaves.particleEmitter.maxEmission = this.windyLeavesFade;
            if (!(this.dynamicSnowFade > 0.25f))
            {
                this.dynamicSnowFade = 0.25f;
            }
            if (!(this.minRainIntensity > 0))
            {
                this.minRainIntensity = 0;
            }
            if (!(this.minSnowIntensity > 0))
            {
                this.minSnowIntensity = 0;
            }
            if (!(this.minSnowFogIntensity > 0))
            {
                this.minSnowFogIntensity = 0;
            }
            if (!(@global.g_SoundVolume > 0))
            {
                this.rainSound.audio.volume = 0;
                this.windSound.audio.volume = 0;
                this.windSnowSound.audio.volume = 0;
            }
            else
            {
                this.rainSound.audio.volume = (float)(this.rainSound.audio.volume - UnityEngine.Time.deltaTime * 0.07f);
                this.windSound.audio.volume = (float)(this.windSound.audio.volume - UnityEngine.Time.deltaTime * 0.04f);
                this.windSnowSound.audio.volume = (float)(this.windSnowSound.audio.volume - UnityEngine.Time.deltaTime * 0.04f);
            }
            ((UniStormThunder_JS) this.GetComponent(typeof(UniStormThunder_JS))).enabled = false;
            if (!(this.stormClouds > 0))
            {
                this.stormClouds = 0;
            }
            if (!(this.minFogIntensity > 0))
            {
                this.minFogIntensity = 0;
            }
            if (!(this.fadeStormClouds > 0))
            {
                this.fadeStormClouds = 0;
            }
            if (!(this.time > 0))
            {
                this.time = 0;
            }
            this.sun.enabled = true;
            UnityEngine.RenderSettings.fogDensity = (float)(UnityEngine.RenderSettings.fogDensity - 0.00012f * UnityEngine.Time.deltaTime);
            if (!(UnityEngine.RenderSettings.fogDensity > this.fogDensity))
            {
                UnityEngine.RenderSettings.fogDensity = this.fogDensity;
            }
            if (!(this.dayLength < 0) && !(this.dayLength > 15))
            {
                this.fade = 0;
            }
        }
        // Cloudy: heavy clouds fade in as in the overcast codes, while rain, snow, mist and all
        // sounds wind down and thunder stays off.
        if (this.weatherForecaster == 9)
        {
            this.windControl = (float)(this.windControl + UnityEngine.Time.deltaTime * 0.01f);
            this.fade = (float)(this.fade + UnityEngine.Time.deltaTime * 0.04f);
            this.fade2 = (float)(this.fade2 + UnityEngine.Time.deltaTime * 0.04f);
            this.butterfliesFade = (float)(this.butterfliesFade - 0.04f);
            this.windyLeavesFade = (float)(this.windyLeavesFade - 0.04f);
            this.fadeStormClouds = (float)(this.fadeStormClouds - UnityEngine.Time.deltaTime * 0.04f);
            this.time = (float)(this.time - UnityEngine.Time.deltaTime * 0.14f);
            // The sun multiplier drops 0.005 per call, so Update's clamp turns the sun off when it
            // reaches 0.
            this.sunIntensity = (float)(this.sunIntensity - 0.005f);
            this.sunShaftFade = (float)(this.sunShaftFade - UnityEngine.Time.deltaTime * 0.14f);
            this.minRainIntensity = (float)(this.minRainIntensity - 0.1f);
            this.minFogIntensity = (float)(this.minFogIntensity - 0.04f);
            this.minSnowFogIntensity = (float)(this.minSnowFogIntensity - 0.024f);
            this.minSnowIntensity = (float)(this.minSnowIntensity - 0.1f);
            this.stormClouds = (float)(this.stormClouds - UnityEngine.Time.deltaTime * 0.011f);
            this.overrideFog = false;
            this.dynamicSnowFade = (float)(this.dynamicSnowFade - UnityEngine.Time.deltaTime * 0.0095f);
            float fadeAlpha = this.fade;
            Color heavyCloudColor = this.heavyClouds.renderer.material.color;
            heavyCloudColor.a = fadeAlpha;
            this.heavyClouds.renderer.material.color = heavyCloudColor;
            float heavyFadeAlpha = this.fade2;
            Color heavyCloudLayer = this.heavyCloudsLayer1.renderer.material.color;
            heavyCloudLayer.a = heavyFadeAlpha;
            this.heavyCloudsLayer1.renderer.material.color = heavyCloudLayer;
            if (!@global.g_UseSkybox)
            {
                this.heavyClouds.renderer.enabled = true;
                this.heavyCloudsLayer1.renderer.enabled = true;
            }
            if (!(this.fade2 < 0.25f))
            {
                this.fade2 = 0.25f;
            }
            if (!(this.dynamicSnowFade > 0.25f))
            {
                this.dynamicSnowFade = 0.25f;
            }
            if (!(this.butterfliesFade > 0))
            {
                this.butterfliesFade = 0;
            }
            if (!(this.windyLeavesFade > 0))
            {
                this.windyLeavesFade = 0;
            }
            this.snow.particleEmitter.minEmission = this.minSnowIntensity;
            this.snow.particleEmitter.maxEmission = this.minSnowIntensity;
            this.rain.particleEmitter.minEmission = this.minRainIntensity;
            this.rain.particleEmitter.maxEmission = this.minRainIntensity;
            this.windyLeaves.particleEmitter.minEmission = this.windyLeavesFade;
            this.windyLeaves.particleEmitter.maxEmission = this.windyLeavesFade;
            UnityEngine.RenderSettings.fogDensity = (float)(UnityEngine.RenderSettings.fogDensity - 0.00012f * UnityEngine.Time.deltaTime);
            if (!(UnityEngine.RenderSettings.fogDensity > this.fogDensity))
            {
                UnityEngine.RenderSettings.fogDensity = this.fogDensity;
            }
            if (!(this.minRainIntensity > 0))
            {
                this.minRainIntensity = 0;
            }
            if (!(this.minSnowIntensity > 0))
            {
                this.minSnowIntensity = 0;
            }
            if (!(this.minSnowFogIntensity > 0))
            {
                this.minSnowFogIntensity = 0;
            }
            if (!(@global.g_SoundVolume > 0))
            {
                this.rainSound.audio.volume = 0;
                this.windSound.audio.volume = 0;
                this.windSnowSound.audio.volume = 0;
            }
            else
            {
                this.rainSound.audio.volume = (float)(this.rainSound.audio.volume - UnityEngine.Time.deltaTime * 0.07f);
                this.windSound.audio.volume = (float)(this.windSound.audio.volume - UnityEngine.Time.deltaTime * 0.04f);
                this.windSnowSound.audio.volume = (float)(this.windSnowSound.audio.volume - UnityEngine.Time.deltaTime * 0.04f);
            }
            ((UniStormThunder_JS) this.GetComponent(typeof(UniStormThunder_JS))).enabled = false;
            // The sun is switched back on once mist has fully cleared.
            if (!(this.minFogIntensity > 0))
            {
                this.minFogIntensity = 0;
                this.sun.enabled = true;
            }
            if (!(this.fadeStormClouds > 0))
            {
                this.fadeStormClouds = 0;
            }
            if (!(this.stormClouds > 0))
            {
                this.stormClouds = 0;
            }
            // At full overcast the light and high cloud objects are deactivated, as in the other
            // overcast codes.
            if (!(this.fade < 1))
            {
                this.fade = 1;
                this.lightClouds1.active = false;
                this.lightClouds2.active = false;
                this.lightClouds3.active = false;
                this.highClouds1.active = false;
                this.highClouds2.active = false;
            }
            if (!(this.time > 0))
            {
                this.time = 0;
            }
            if (!(this.dayLength < 0) && !(this.dayLength > 15))
            {
                this.fade = 1;
            }
        }
        // Heavy rain: the same ramps and sound rises as the thunderstorm, with thunder kept off.
        // It acts only at 33 degrees or above; at 32 or below no branch matches this code, and
        // only the final SetFog runs.
        if (this.weatherForecaster == 12 && this.temperature >= 33)
        {
            this.fade = (float)(this.fade + UnityEngine.Time.deltaTime * 0.04f);
            this.fade2 = (float)(this.fade2 + UnityEngine.Time.deltaTime * 0.04f);
            this.butterfliesFade = (float)(this.butterfliesFade - 0.04f);
            this.windyLeavesFade = (float)(this.windyLeavesFade - 0.04f);
            this.fadeHorizonController = (float)(this.fadeHorizonController + UnityEngine.Time.deltaTime * 0.04f);
            this.fadeStormClouds = (float)(this.fadeStormClouds + UnityEngine.Time.deltaTime * 0.04f);
            this.time = (float)(this.time + UnityEngine.Time.deltaTime * 0.0014f);
            this.windControlUp = (float)(this.windControlUp + 1);
            this.sunShaftFade = (float)(this.sunShaftFade - UnityEngine.Time.deltaTime * 0.14f);
            // Rain ramps toward the storm cap: 1000 at the default, after about 3334 calls.
            this.minRainIntensity = (float)(this.minRainIntensity + 0.3f);
            this.minFogIntensity = (float)(this.minFogIntensity + 0.008f);
            this.minSnowFogIntensity = (float)(this.minSnowFogIntensity - 0.024f);
            this.minSnowIntensity = (float)(this.minSnowIntensity - 0.1f);
            this.stormClouds = (float)(this.stormClouds + UnityEngine.Time.deltaTime * 0.011f);
            this.sunIntensity = (float)(this.sunIntensity - 0.005f);
            this.dynamicSnowFade = (float)(this.dynamicSnowFade - UnityEngine.Time.deltaTime * 0.0095f);
            if (!@global.g_UseSkybox)
            {
                this.heavyClouds.renderer.enabled = true;
                this.heavyCloudsLayer1.renderer.enabled = true;
            }
            float fadeAlpha = this.fade;
            Color heavyCloudColor = this.heavyClouds.renderer.material.color;
            heavyCloudColor.a = fadeAlpha;
            this.heavyClouds.renderer.material.color = heavyCloudColor;
            float heavyFadeAlpha = this.fade2;
            Color heavyCloudLayer = this.heavyCloudsLayer1.renderer.material.color;
            heavyCloudLayer.a = heavyFadeAlpha;
            this.heavyCloudsLayer1.renderer.material.color = heavyCloudLayer;
            if (!(this.fade2 < 0.25f))
            {
                this.fade2 = 0.25f;
            }
            if (!(this.butterfliesFade > 0))
            {
                this.butterfliesFade = 0;
            }
            if (!(this.windyLeavesFade > 0))
            {
                this.windyLeavesFade = 0;
            }
            if (!(this.dynamicSnowFade > 0.25f))
            {
                this.dynamicSnowFade = 0.25f;
            }
            this.snow.particleEmitter.minEmission = this.minSnowIntensity;
            this.snow.particleEmitter.maxEmission = this.minSnowIntensity;
            this.rain.particleEmitter.minEmission = this.minRainIntensity;
            this.rain.particleEmitter.maxEmission = this.minRainIntensity;
            this.windyLeaves.particleEmitter.minEmission = this.windyLeavesFade;
            this.windyLeaves.particleEmitter.maxEmission = this.windyLeavesFade;
            UnityEngine.RenderSettings.fogDensity = (float)(UnityEngine.RenderSettings.fogDensity - 0.00012f * UnityEngine.Time.deltaTime);
            if (!(UnityEngine.RenderSettings.fogDensity > this.fogDensity))
            {
                UnityEngine.RenderSettings.fogDensity = this.fogDensity;
            }
            if (!(this.minSnowIntensity > 0))
            {
                this.minSnowIntensity = 0;
            }
            if (!(this.minSnowFogIntensity > 0))
            {
                this.minSnowFogIntensity = 0;
            }
            if (!(@global.g_SoundVolume > 0))
            {
                this.rainSound.audio.volume = 0;
                this.windSound.audio.volume = 0;
                this.windSnowSound.audio.volume = 0;
            }
            else
            {
                this.rainSound.audio.volume = (float)(this.rainSound.audio.volume + UnityEngine.Time.deltaTime * 0.01f);
                this.windSound.audio.volume = (float)(this.windSound.audio.volume + UnityEngine.Time.deltaTime * 0.01f);
                this.windSnowSound.audio.volume = (float)(this.windSnowSound.audio.volume - UnityEngine.Time.deltaTime * 0.04f);
            }
            ((UniStormThunder_JS) this.GetComponent(typeof(UniStormThunder_JS))).enabled = false;
            // Uses the storm caps for both rain and mist.
            if (!(this.minRainIntensity < this.maxStormRainIntensity))
            {
                this.minRainIntensity = this.maxStormRainIntensity;
            }
            if (!(this.minFogIntensity < this.maxStormMistCloudsIntensity))
            {
                this.minFogIntensity = this.maxStormMistCloudsIntensity;
            }
            if (!(this.stormClouds < 0.55f))
            {
                this.stormClouds = 0.55f;
            }
            if (!(this.fade2 < 0.25f))
            {
                this.fade2 = 0.25f;
            }
            if (!(this.fade < 1))
            {
                this.fade = 1;
                this.lightClouds1.active = false;
                this.lightClouds2.active = false;
                this.lightClouds3.active = false;
                this.highClouds1.active = false;
                this.highClouds2.active = false;
            }
            if (!(this.fadeStormClouds < 1))
            {
                this.fadeStormClouds = 1;
            }
            if (!(this.time < 1))
            {
                this.time = 1;
            }
            if (!(this.dayLength < 0) && !(this.dayLength > 15))
            {
                this.fade = 1;
            }
        }
        // Falling leaves: acts only in months 8 to 10. In this class only weatherCommandPrompt
        // assigns code 13, since the automatic picks stop at 12 or 10. Other months leave the
        // fields untouched apart from the final SetFog.
        if (this.weatherForecaster == 13 && this.monthCounter >= 8 && this.monthCounter <= 10)
        {
            this.fade = (float)(this.fade - UnityEngine.Time.deltaTime * 0.04f);
            this.fade2 = (float)(this.fade2 - UnityEngine.Time.deltaTime * 0.01f);
            this.butterfliesFade = (float)(this.butterfliesFade - 0.04f);
            // The only branch that raises the leaves rate, by 0.04 per call up to 6, which takes
            // 150 calls from 0.
            this.windyLeavesFade = (float)(this.windyLeavesFade + 0.04f);
            this.fadeStormClouds = (float)(this.fadeStormClouds - UnityEngine.Time.deltaTime * 0.04f);
            this.windControl = (float)(this.windControl - UnityEngine.Time.deltaTime);
            this.time = (float)(this.time - UnityEngine.Time.deltaTime * 0.14f);
            this.sunShaftFade = (float)(this.sunShaftFade + UnityEngine.Time.deltaTime * 0.14f);
            this.minRainIntensity = (float)(this.minRainIntensity - 0.1f);
            this.minFogIntensity = (float)(this.minFogIntensity - 0.04f);
            this.minSnowFogIntensity = (float)(this.minSnowFogIntensity - 0.024f);
            this.minSnowIntensity = (float)(this.minSnowIntensity - 0.1f);
            this.stormClouds = (float)(this.stormClouds - UnityEngine.Time.deltaTime * 0.011f);
            this.sunIntensity = (float)(this.sunIntensity + 0.005f);
            this.sun.enabled = true;
            this.dynamicSnowFade = (float)(this.dynamicSnowFade - UnityEngine.Time.deltaTime * 0.0095f);
            this.overrideFog = false;
            float fadeAlpha = this.fade;
            Color heavyCloudColor = this.heavyClouds.renderer.material.color;
            heavyCloudColor.a = fadeAlpha;
            this.heavyClouds.renderer.material.color = heavyCloudColor;
            float heavyFadeAlpha = this.fade2;
            Color heavyCloudLayer = this.heavyCloudsLayer1.renderer.material.color;
            heavyCloudLayer.a = heavyFadeAlpha;
            this.heavyCloudsLayer1.renderer.material.color = heavyCloudLayer;
            if (!(this.fade > 0))
            {
                this.fade = 0;
                this.heavyClouds.renderer.enabled = false;
                this.heavyCloudsLayer1.renderer.enabled = false;
            }
            if (!(this.fade2 > 0))
            {
                this.fade2 = 0;
            }
            // Besides the leaves, only lightClouds2 is shown, matching partly cloudy 2.
            this.lightClouds1.renderer.enabled = false;
            if (!@global.g_UseSkybox)
            {
                this.lightClouds2.renderer.enabled = true;
            }
            this.lightClouds3.renderer.enabled = false;
            this.highClouds1.renderer.enabled = false;
            this.highClouds2.renderer.enabled = false;
            this.mostlyCloudyClouds.renderer.enabled = false;
            this.lightClouds1.active = true;
            this.lightClouds2.active = true;
            this.lightClouds3.active = true;
            this.highClouds1.active = true;
            this.highClouds2.active = true;
            // The cap on the leaves rate is applied before the emitter takes the value in this
            // branch.
            if (!(this.windyLeavesFade < 6))
            {
                this.windyLeavesFade = 6;
            }
            this.snow.particleEmitter.minEmission = this.minSnowIntensity;
            this.snow.particleEmitter.maxEmission = this.minSnowIntensity;
            this.rain.particleEmitter.minEmission = this.minRainIntensity;
            this.rain.particleEmitter.maxEmission = this.minRainIntensity;
            this.windyLeaves.particleEmitter.minEmission = this.windyLeavesFade;
            this.windyLeaves.particleEmitter.maxEmission = this.windyLeavesFade;
            if (!(this.butterfliesFade > 0))
            {
                this.butterfliesFade = 0;
            }
            if (!(this.dynamicSnowFade > 0.25f))
            {
                this.dynamicSnowFade = 0.25f;
            }
            if (!(this.minRainIntensity > 0))
            {
                this.minRainIntensity = 0;
            }
            if (!(this.minSnowIntensity > 0))
            {
                this.minSnowIntensity = 0;
            }
            if (!(this.minSnowFogIntensity > 0))
            {
                this.minSnowFogIntensity = 0;
            }
            if (!(@global.g_SoundVolume > 0))
            {
                this.rainSound.audio.volume = 0;
                this.windSound.audio.volume = 0;
                this.windSnowSound.audio.volume = 0;
            }
            else
            {
                this.rainSound.audio.volume = (float)(this.rainSound.audio.volume - UnityEngine.Time.deltaTime * 0.07f);
                this.windSound.audio.volume = (float)(this.windSound.audio.volume - UnityEngine.Time.deltaTime * 0.04f);
                this.windSnowSound.audio.volume = (float)(this.windSnowSound.audio.volume - UnityEngine.Time.deltaTime * 0.04f);
            }
            ((UniStormThunder_JS) this.GetComponent(typeof(UniStormThunder_JS))).enabled = false;
            if (!(this.stormClouds > 0))
            {
                this.stormClouds = 0;
            }
            if (!(this.minFogIntensity > 0))
            {
                this.minFogIntensity = 0;
            }
            if (!(this.fadeStormClouds > 0))
            {
                this.fadeStormClouds = 0;
            }
            if (!(this.time > 0))
            {
                this.time = 0;
            }
            this.sun.enabled = true;
            UnityEngine.RenderSettings.fogDensity = (float)(UnityEngine.RenderSettings.fogDensity - 0.00012f * UnityEngine.Time.deltaTime);
            if (!(UnityEngine.RenderSettings.fogDensity > this.fogDensity))
            {
                UnityEngine.RenderSettings.fogDensity = this.fogDensity;
            }
            if (!(this.dayLength < 0) && !(this.dayLength > 15))
            {
                this.fade = 0;
            }
        }
        // Runs for every code, as well as codes with no branch, so the global fog mode always gets
        // the last word on fog density each frame.
        this.SetFog();
    }

    /// <summary>
    /// Draws the optional time slider and weather prompt. The slider writes startTime directly, so
    /// dragging it jumps the whole clock.
    /// </summary>
    public virtual void OnGUI()
    {
        bool toggleCursor = true;
        if (this.timeScrollBar == toggleCursor)
        {
            // Dragging to 1 makes Hour reach 24 on the next Update, and the rollover check one
            // Update later counts a new day, advancing the date, moon phase and counters.
            this.startTime = (float)(UnityEngine.GUI.HorizontalSlider(new UnityEngine.Rect(20, 20, 200, 30), this.startTime, 0, 1f));
        }
        if (this.commandPromptActive == toggleCursor)
        {
            // The field accepts at most 10 characters.
            this.stringToEdit = UnityEngine.GUI.TextField(new UnityEngine.Rect(10, 430, 40, 20), this.stringToEdit, 10);
            // Applies the typed code only when Change is pressed, not while typing.
            if (UnityEngine.GUI.Button(new UnityEngine.Rect(10, 450, 60, 40), "Change"))
            {
                this.weatherCommandPrompt();
            }
        }
    }

    public virtual void FixedUpdate()
    {
    }

    /// <summary>
    /// Maps the typed text to a weather code and logs the choice. The code strings are all
    /// different, so at most one test matches, and unknown text leaves the weather unchanged.
    /// staticWeather does not guard this path, so the prompt still works when automatic changes are
    /// blocked.
    /// </summary>
    public virtual void weatherCommandPrompt()
    {
        if (this.stringToEdit == this.foggy)
        {
            this.weatherForecaster = 1;
            UnityEngine.MonoBehaviour.print("Weather Forced: Foggy");
        }
        if (this.stringToEdit == this.lightRain_lightSnow)
        {
            this.weatherForecaster = 2;
            // WeatherForecaster chooses snow or rain for this code from temperature (32 or below
            // gives snow), not from the season.
            UnityEngine.MonoBehaviour.print("Weather Forced: Light Rain/Light Snow (Winter Only)");
        }
        if (this.stringToEdit == this.rainStorm_snowStorm)
        {
            this.weatherForecaster = 3;
            UnityEngine.MonoBehaviour.print("Weather Forced: Tunder Storm/Snow Storm (Winter Only)");
        }
        if (this.stringToEdit == this.partlyCloudy1)
        {
            this.weatherForecaster = 4;
            UnityEngine.MonoBehaviour.print("Weather Forced: Partly Cloudy 1");
        }
        if (this.stringToEdit == this.partlyCloudy2)
        {
            this.weatherForecaster = 5;
            UnityEngine.MonoBehaviour.print("Weather Forced: Partly Cloudy 2");
        }
        if (this.stringToEdit == this.partlyCloudy3)
        {
            this.weatherForecaster = 6;
            UnityEngine.MonoBehaviour.print("Weather Forced: Partly Cloudy 3");
        }
        if (this.stringToEdit == this.clear1)
        {
            this.weatherForecaster = 7;
            UnityEngine.MonoBehaviour.print("Weather Forced: Clear 1");
        }
        if (this.stringToEdit == this.clear2)
        {
            this.weatherForecaster = 8;
            UnityEngine.MonoBehaviour.print("Weather Forced: Clear 2");
        }
        if (this.stringToEdit == this.cloudy)
        {
            this.weatherForecaster = 9;
            UnityEngine.MonoBehaviour.print("Weather Forced: Cloudy");
        }
        if (this.stringToEdit == this.butterfliesSummer)
        {
            this.weatherForecaster = 10;
            UnityEngine.MonoBehaviour.print("Weather Forced: Butterflies (Summer Only)");
        }
        if (this.stringToEdit == this.mostlyCloudy)
        {
            this.weatherForecaster = 11;
            UnityEngine.MonoBehaviour.print("Weather Forced: Mostly Cloudy");
        }
        if (this.stringToEdit == this.heavyRain)
        {
            this.weatherForecaster = 12;
            UnityEngine.MonoBehaviour.print("Weather Forced: Heavy Rain (No Thunder)");
        }
        if (this.stringToEdit == this.fallLeaves)
        {
            // Code 13 only acts in months 8 to 10; in other months WeatherForecaster leaves the
            // weather fields as they were.
            this.weatherForecaster = 13;
            UnityEngine.MonoBehaviour.print("Weather Forced: Falling Fall Leaves (Fall Only)");
        }
    }
}
