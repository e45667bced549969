/*
 * Estimates how many days a game or engine project will take, from the team assigned or planned
 * for each of three departments: programming, graphics and sound. The three public calculate
 * methods follow the same path. They weigh the chosen technologies into per-department shares and
 * add fixed days for content and target devices. They then scale the technology days by each
 * department's share and minimum-staff pressure, and multiply by a studio-wide work-time factor
 * read from GameData.Instance. A selector picks one department's estimate (1, 2 or 3) or, for any
 * other value, the slowest department.
 */
using UnityEngine;
using System.Collections.Generic;

public class ProjectTime
{

    /// <summary>
    /// Sums the Quality stars of every programmer, casting each to int; an empty list gives 0. The
    /// overloads below do the same for Speed and for graphic artists and sound designers.
    /// </summary>
    static private int calculate_Stars_Quality(List<Programmer> _employee)
    {
        int nStars = 0;
        foreach (Programmer member in _employee)
        {
            nStars += (int)member.Quality;
        }
        return nStars;
    }

    private static int calculate_Stars_Speed(List<Programmer> _employee)
    {
        int nStars = 0;
        foreach (Programmer member in _employee)
        {
            nStars += (int)member.Speed;
        }
        return nStars;
    }
    static private int calculate_Stars_Quality(List<GraphicArtist> _employee)
    {
        int nStars = 0;
        foreach (GraphicArtist member in _employee)
        {
            nStars += (int)member.Quality;
        }
        return nStars;
    }

    static private int calculate_Stars_Speed(List<GraphicArtist> _employee)
    {
        int nStars = 0;
        foreach (GraphicArtist member in _employee)
        {
            nStars += (int)member.Speed;
        }
        return nStars;
    }
    static private int calculate_Stars_Quality(List<SoundDesigner> _employee)
    {
        int nStars = 0;
        foreach (SoundDesigner member in _employee)
        {
            nStars += (int)member.Quality;
        }
        return nStars;
    }


    static private int calculate_Stars_Speed(List<SoundDesigner> _employee)
    {
        int nStars = 0;
        foreach (SoundDesigner member in _employee)
        {
            nStars += (int)member.Speed;
        }
        return nStars;
    }
    /// <summary>
    /// Estimates days for a game with its current team. _selectResult 1, 2 or 3 returns the
    /// programmer, graphics or sound estimate; any other value returns the estimate for whichever
    /// department has the largest ratio. The overall result and the programmer result add
    /// _game.BetaTest days on top.
    /// </summary>
    static public float calculate_ProductionDays(Game _game, List<Programmer> _programmer, List<GraphicArtist> _graphics, List<SoundDesigner> _sounds, int _selectResult = 0)
    {
        // Minimum staff per department, indexed 0 programming, 1 graphics, 2 sound; the same index
        // order holds for every three-entry array in this class.
        int[] nMinimum = new int[3];
        nMinimum[0] = _game.MinProgrammer;
        nMinimum[1] = _game.MinGraphicArtists;
        nMinimum[2] = _game.MinSoundDesigner;

        int[] nMaximum = new int[3];
        nMaximum[0] = _game.MaxProgrammer;
        nMaximum[1] = _game.MaxGraphicArtists;
        nMaximum[2] = _game.MaxSoundDesigner;

        // Each entry starts at -3 and gains the team's average speed stars, truncated by integer
        // division; for example stars 3, 4 and 4 sum to 11, average to 3, giving 0. An empty team
        // skips the division and keeps -3.
        int[] aSpeed = new int[3];
        aSpeed[0] = -3;
        aSpeed[1] = -3;
        aSpeed[2] = -3;

        if (_programmer.Count != 0)
            aSpeed[0] += ProjectTime.calculate_Stars_Speed(_programmer) / _programmer.Count;
        if (_graphics.Count != 0)
            aSpeed[1] += ProjectTime.calculate_Stars_Speed(_graphics) / _graphics.Count;
        if (_sounds.Count != 0)
            aSpeed[2] += ProjectTime.calculate_Stars_Speed(_sounds) / _sounds.Count;

        int[] aQuality = new int[3];
        aQuality[0] = -3;
        aQuality[1] = -3;
        aQuality[2] = -3;

        if (_programmer.Count != 0)
            aQuality[0] += ProjectTime.calculate_Stars_Quality(_programmer) / _programmer.Count;
        if (_graphics.Count != 0)
            aQuality[1] += ProjectTime.calculate_Stars_Quality(_graphics) / _graphics.Count;
        if (_sounds.Count != 0)
            aQuality[2] += ProjectTime.calculate_Stars_Quality(_sounds) / _sounds.Count;

        int nStars = 0;
        float nTime = 0;
        // Programming starts with a base weight of 100 and the others at 0, so a project with no
        // technologies weighs only programming and later divides its technology days by 100.
        float[] aTechRatio = new float[3];
        aTechRatio[0] = 100;
        aTechRatio[1] = 0;
        aTechRatio[2] = 0;
        float nTechnologyProductionDays = 0;
        foreach (int member in _game.Stars)
        {
            nStars += member;
        }
        // Budget multiplies the content days: Low 1.0, Middle 1.5, High 1.75. Any other value
        // leaves nTime at 0, which removes the star, resolution and language days entirely.
        switch (_game.Budget)
        {
            case Budget.Low: nTime = 1.00f; break;
            case Budget.Middle: nTime = 1.50f; break;
            case Budget.High: nTime = 1.75f; break;
            default: break;
        }
        // When the game's engine has a non-empty name, each technology adds half its shares and
        // days; otherwise it adds full values.
        foreach (NewTechnology member in _game.Technologies)
        {
            if (_game.Engine.Name != string.Empty)
            {
                aTechRatio[0] += member.ShareProgramming * 0.5f;
                aTechRatio[1] += member.ShareGraphic * 0.5f;
                aTechRatio[2] += member.ShareSound * 0.5f;
                nTechnologyProductionDays += member.ProductionDays * 0.5f;
            }
            else
            {
                aTechRatio[0] += member.ShareProgramming;
                aTechRatio[1] += member.ShareGraphic;
                aTechRatio[2] += member.ShareSound;
                nTechnologyProductionDays += member.ProductionDays;
            }
        }
        // Content days: star sum 10, resolution 2, languages 3 on a Middle budget give (70 + 40 +
        // 21) * 1.5 = 196.5.
        float nAddDays = (nStars * 7 + 20 * _game.Resolution + 7 * _game.Languages) * nTime;

        // Every device listed under every platform key adds 30 days, whatever the key; two
        // platforms with two and one devices add 90.
        foreach (KeyValuePair<int, List<int>> kPair in _game.Platforms)
        {
            foreach (int nDevice in kPair.Value)
            {
                nAddDays += 30;
            }
        }
        // Turns the summed technology days into days per weight unit. With one technology of
        // shares 20/10/5 and 50 days and no engine, the weights are 120/10/5, sum 135, giving
        // about 0.37.
        nTechnologyProductionDays /= aTechRatio[0] + aTechRatio[1] + aTechRatio[2];

        float nRation = 0f;
        // Work-time factor: WorkingType 0, WorkingHours 8 and Holidays 0 give 0.9. WorkingType 1,
        // WorkingHours 6 and Holidays 10 give 0.9 + 0.1 + 0.02 + 0.05 = 1.07, so fewer hours and
        // more holidays lengthen every estimate.
        float nDefaultworkTime = 0.9f + GameData.Instance.WorkingType * 0.1f + (8 - GameData.Instance.WorkingHours) * 0.01f + GameData.Instance.Holidays * 0.005f;
        if (_selectResult == 1)
        {
            // A department's ratio is its weight times the square of its minimum staff, divided by
            // its actual head count (1 when empty). Weight 120, minimum 2 and four programmers
            // give 120 * 4 / 4 = 120, so staffing above the minimum shortens the job.
            nRation = aTechRatio[0] * nMinimum[0] * nMinimum[0];
            nRation /= _programmer.Count == 0 ? 1 : _programmer.Count;

            // A department with zero weight returns 0 before the work-time factor applies;
            // otherwise the ratio scales the per-unit technology days and the content days are
            // added.
            return (aTechRatio[0] == 0 ? 0 : nAddDays + nTechnologyProductionDays * nRation) * nDefaultworkTime + _game.BetaTest;
        }
        else if (_selectResult == 2)
        {
            nRation = aTechRatio[1] * nMinimum[1] * nMinimum[1];
            nRation /= _graphics.Count == 0 ? 1 : _graphics.Count;

            return (aTechRatio[1] == 0 ? 0 : nAddDays + nTechnologyProductionDays * nRation) * nDefaultworkTime;
        }
        else if (_selectResult == 3)
        {
            nRation = aTechRatio[2] * nMinimum[2] * nMinimum[2];
            nRation /= _sounds.Count == 0 ? 1 : _sounds.Count;

            return (aTechRatio[2] == 0 ? 0 : nAddDays + nTechnologyProductionDays * nRation) * nDefaultworkTime;
        }

        // The slowest department sets the overall estimate: nMax keeps the largest of the three
        // ratios, computed the same way as in the single-department branches.
        float nMax = 0f;
        nRation = aTechRatio[0] * nMinimum[0] * nMinimum[0];
        nRation /= _programmer.Count == 0 ? 1 : _programmer.Count;
        nMax = nRation;
        nRation = aTechRatio[1] * nMinimum[1] * nMinimum[1];
        nRation /= _graphics.Count == 0 ? 1 : _graphics.Count;
        nMax = nMax > nRation ? nMax : nRation;
        nRation = aTechRatio[2] * nMinimum[2] * nMinimum[2];
        nRation /= _sounds.Count == 0 ? 1 : _sounds.Count;
        nMax = nMax > nRation ? nMax : nRation;
        return (nAddDays + nTechnologyProductionDays * nMax) * nDefaultworkTime + _game.BetaTest;
    }
    /// <summary>
    /// Engine variant of the game estimate. Each technology counts one and a half times, content
    /// days are a flat 30 with no stars, budget or platforms, and no beta-test days are added in
    /// any branch.
    /// </summary>
    static public float calculate_ProductionDays(Product _engine, List<Programmer> _programmer, List<GraphicArtist> _graphics, List<SoundDesigner> _sounds, int _selectResult = 0)
    {
        int[] nMinimum = new int[3];
        nMinimum[0] = _engine.MinProgrammer;
        nMinimum[1] = _engine.MinGraphicArtists;
        nMinimum[2] = _engine.MinSoundDesigner;

        int[] nMaximum = new int[3];
        nMaximum[0] = _engine.MaxProgrammer;
        nMaximum[1] = _engine.MaxGraphicArtists;
        nMaximum[2] = _engine.MaxSoundDesigner;

        int[] aSpeed = new int[3];
        aSpeed[0] = -3;
        aSpeed[1] = -3;
        aSpeed[2] = -3;

        if (_programmer.Count != 0)
            aSpeed[0] += ProjectTime.calculate_Stars_Speed(_programmer) / _programmer.Count;
        if (_graphics.Count != 0)
            aSpeed[1] += ProjectTime.calculate_Stars_Speed(_graphics) / _graphics.Count;
        if (_sounds.Count != 0)
            aSpeed[2] += ProjectTime.calculate_Stars_Speed(_sounds) / _sounds.Count;

        int[] aQuality = new int[3];
        aQuality[0] = -3;
        aQuality[1] = -3;
        aQuality[2] = -3;

        if (_programmer.Count != 0)
            aQuality[0] += ProjectTime.calculate_Stars_Quality(_programmer) / _programmer.Count;
        if (_graphics.Count != 0)
            aQuality[1] += ProjectTime.calculate_Stars_Quality(_graphics) / _graphics.Count;
        if (_sounds.Count != 0)
            aQuality[2] += ProjectTime.calculate_Stars_Quality(_sounds) / _sounds.Count;

        float[] aTechRatio = new float[3];
        aTechRatio[0] = 100;
        aTechRatio[1] = 0;
        aTechRatio[2] = 0;
        float nTechnologyProductionDays = 0;

        // Unlike a game, an engine never halves technologies, so the same technology weighs three
        // times as much here as in a game with a named engine.
        foreach (NewTechnology member in _engine.Technologies)
        {
            aTechRatio[0] += member.ShareProgramming * 1.5f;
            aTechRatio[1] += member.ShareGraphic * 1.5f;
            aTechRatio[2] += member.ShareSound * 1.5f;
            nTechnologyProductionDays += member.ProductionDays * 1.5f;
        }
        float nAddDays = 30;

        // With one technology of shares 20/10/5 and 50 days, the weights become 130/15/7.5, sum
        // 152.5, and the technology days 75, giving about 0.49 days per unit.
        nTechnologyProductionDays /= aTechRatio[0] + aTechRatio[1] + aTechRatio[2];

        float nRation = 0f;
        float nDefaultworkTime = 0.9f + GameData.Instance.WorkingType * 0.1f + (8 - GameData.Instance.WorkingHours) * 0.01f + GameData.Instance.Holidays * 0.005f;
        if (_selectResult == 1)
        {
            nRation = aTechRatio[0] * nMinimum[0] * nMinimum[0];
            nRation /= _programmer.Count == 0 ? 1 : _programmer.Count;

            return (aTechRatio[0] == 0 ? 0 : nAddDays + nTechnologyProductionDays * nRation) * nDefaultworkTime;
        }
        else if (_selectResult == 2)
        {
            nRation = aTechRatio[1] * nMinimum[1] * nMinimum[1];
            nRation /= _graphics.Count == 0 ? 1 : _graphics.Count;

            return (aTechRatio[1] == 0 ? 0 : nAddDays + nTechnologyProductionDays * nRation) * nDefaultworkTime;
        }
        else if (_selectResult == 3)
        {
            nRation = aTechRatio[2] * nMinimum[2] * nMinimum[2];
            nRation /= _sounds.Count == 0 ? 1 : _sounds.Count;

            return (aTechRatio[2] == 0 ? 0 : nAddDays + nTechnologyProductionDays * nRation) * nDefaultworkTime;
        }

        // The largest ratio among the three departments drives the final engine estimate.
        float nMax = 0f;
        nRation = aTechRatio[0] * nMinimum[0] * nMinimum[0];
        nRation /= _programmer.Count == 0 ? 1 : _programmer.Count;
        nMax = nRation;
        nRation = aTechRatio[1] * nMinimum[1] * nMinimum[1];
        nRation /= _graphics.Count == 0 ? 1 : _graphics.Count;
        nMax = nMax > nRation ? nMax : nRation;
        nRation = aTechRatio[2] * nMinimum[2] * nMinimum[2];
        nRation /= _sounds.Count == 0 ? 1 : _sounds.Count;
        nMax = nMax > nRation ? nMax : nRation;
        return (nAddDays + nTechnologyProductionDays * nMax) * nDefaultworkTime;
    }

    /// <summary>
    /// Estimates days before staff exist, from plain values. _minimumEmployees and
    /// _plannedEmployees are indexed 0 programming, 1 graphics, 2 sound and must hold at least
    /// three entries. _isGame false reproduces the engine weighting; true with _gameHasEngine
    /// halves technologies; true without it uses them in full, matching the two team-based methods.
    /// </summary>
    static public float calculate_ProductionDaysPlanning(int[] _stars, List<NewTechnology> _technologies, Budget _budget, int _resolution, int _languages, int[] _minimumEmployees, int[] _plannedEmployees , bool _isGame = false, int _plannedSystems = 1, bool _gameHasEngine = false, int _selectResult = 0)
    {
        int[] aSpeed = new int[3];
        aSpeed[0] = 0;
        aSpeed[1] = 0;
        aSpeed[2] = 0;

        int[] aQuality = new int[3];
        aQuality[0] = 0;
        aQuality[1] = 0;
        aQuality[2] = 0;

        int nStars = 0;
        float nTime = 0;
        float[] aTechRatio = new float[3];
        aTechRatio[0] = 100;
        aTechRatio[1] = 0;
        aTechRatio[2] = 0;
        float nTechnologyProductionDays = 0;

        // A null or empty technology list leaves the base weight of 100 and zero technology days,
        // so the estimate reduces to content and system days times the work-time factor.
        if (_technologies != null && _technologies.Count != 0)
        {
            foreach (NewTechnology member in _technologies)
            {
                if (!_isGame) //ENGINE
                {
                    aTechRatio[0] += member.ShareProgramming * 1.5f;
                    aTechRatio[1] += member.ShareGraphic * 1.5f;
                    aTechRatio[2] += member.ShareSound * 1.5f;
                    nTechnologyProductionDays += member.ProductionDays * 1.5f;
                }
                else if (_gameHasEngine) //GAME (ENGINE)
                {
                    aTechRatio[0] += member.ShareProgramming * 0.5f;
                    aTechRatio[1] += member.ShareGraphic * 0.5f;
                    aTechRatio[2] += member.ShareSound * 0.5f;
                    nTechnologyProductionDays += member.ProductionDays * 0.5f;
                }
                else //GAME (NOENGINE)
                {
                    aTechRatio[0] += member.ShareProgramming;
                    aTechRatio[1] += member.ShareGraphic;
                    aTechRatio[2] += member.ShareSound;
                    nTechnologyProductionDays += member.ProductionDays;
                }
            }
        }

        float nAddDays = 0f;
        
        // Content days from stars, budget, resolution and languages apply only to games; engines
        // start from 0.
        if (_isGame)
        {     
            foreach (int member in _stars)
            {
                nStars += member;
            }
            switch (_budget)
            {
                case Budget.Low: nTime = 1.00f; break;
                case Budget.Middle: nTime = 1.50f; break;
                case Budget.High: nTime = 1.75f; break;
                default: break;
            }  
            nAddDays = (nStars * 7 + 20 * _resolution + 7 * _languages) * nTime;
        }

        // Each planned system adds 30 days for both games and engines; the default of 1 adds 30,
        // the same as the flat amount in the team-based engine method.
        nAddDays += _plannedSystems * 30;
        
        nTechnologyProductionDays /= aTechRatio[0] + aTechRatio[1] + aTechRatio[2];

        float nRation = 0f;
        float nDefaultworkTime = 0.9f + GameData.Instance.WorkingType * 0.1f + (8 - GameData.Instance.WorkingHours) * 0.01f + GameData.Instance.Holidays * 0.005f;
        if (_selectResult == 1)
        {
            nRation = aTechRatio[0] * _minimumEmployees[0] * _minimumEmployees[0];
            // A planned count of 0 divides by 1, so the ratio becomes weight times minimum
            // squared; minimum 3 and weight 100 then give 900.
            nRation /= _plannedEmployees[0] == 0 ? 1 : _plannedEmployees[0];

            return (aTechRatio[0] == 0 ? 0 : nAddDays + nTechnologyProductionDays * nRation) * nDefaultworkTime;
        }
        else if (_selectResult == 2)
        {
            nRation = aTechRatio[1] * _minimumEmployees[1] * _minimumEmployees[1];
            nRation /= _plannedEmployees[1] == 0 ? 1 : _plannedEmployees[1];

            return (aTechRatio[1] == 0 ? 0 : nAddDays + nTechnologyProductionDays * nRation) * nDefaultworkTime;
        }
        else if (_selectResult == 3)
        {
            nRation = aTechRatio[2] * _minimumEmployees[2] * _minimumEmployees[2];
            nRation /= _plannedEmployees[2] == 0 ? 1 : _plannedEmployees[2];

            return (aTechRatio[2] == 0 ? 0 : nAddDays + nTechnologyProductionDays * nRation) * nDefaultworkTime;
        }

        // Largest of the three ratios, as in the team-based methods; no beta-test days are added
        // in any branch of this planning estimate.
        float nMax = 0f;
        nRation = aTechRatio[0] * _minimumEmployees[0] * _minimumEmployees[0];
        nRation /= _plannedEmployees[0] == 0 ? 1 : _plannedEmployees[0];
        nMax = nRation;
        nRation = aTechRatio[1] * _minimumEmployees[1] * _minimumEmployees[1];
        nRation /= _plannedEmployees[1] == 0 ? 1 : _plannedEmployees[1];
        nMax = nMax > nRation ? nMax : nRation;
        nRation = aTechRatio[2] * _minimumEmployees[2] * _minimumEmployees[2];
        nRation /= _plannedEmployees[2] == 0 ? 1 : _plannedEmployees[2];
        nMax = nMax > nRation ? nMax : nRation;
        return (nAddDays + nTechnologyProductionDays * nMax) * nDefaultworkTime;
    }
}
