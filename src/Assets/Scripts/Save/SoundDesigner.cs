using System;

[Serializable()]
public class SoundDesigner : Employee
{
    public SoundDesigner(string sName, Position ePosition, EmployeeContract eContract, int nBirthdayDay, int nBirthdayMonth, int nBirthdayYear,
                int nWage, int nQuality, int nSpeed) : base(sName, ePosition, eContract, nBirthdayDay, nBirthdayMonth, nBirthdayYear, nWage,
                nQuality, nSpeed)
    {
      
    }
    public void dismiss()
    {
        if (m_bInProject || m_sAssignedProject != string.Empty)
        {
            foreach (Game pGame in GameData.Instance.Games)
            {
                if (pGame.Name == m_sAssignedProject)
                {
                    if (pGame.SoundDesigner.Contains(this))
                    {
                        pGame.SoundDesigner.Remove(this);
                        break;
                    }

                    break;
                }
            }

            foreach (Engine pEngine in GameData.Instance.Engines)
            {
                if (pEngine.Name == m_sAssignedProject)
                {
                    if (pEngine.SoundDesigner.Contains(this))
                    {
                        pEngine.SoundDesigner.Remove(this);
                        break;
                    }

                    break;
                }
            }
        }
    }
}
