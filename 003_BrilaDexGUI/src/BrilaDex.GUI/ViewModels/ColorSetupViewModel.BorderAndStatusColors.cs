using GalaSoft.MvvmLight;
using System.Windows.Media;

namespace BrilaDex.GUI.ViewModels
{
    public partial class ColorSetupViewModel : ViewModelBase
    {
        #region Alternate border color
        public string AlternateBorderColorHex
        {
            get { return JMPKOOEGANAIMBLJIEDJLDLABCIAIBAEIBGB; }
            set
            {
                if (JMPKOOEGANAIMBLJIEDJLDLABCIAIBAEIBGB == value) return;

                JMPKOOEGANAIMBLJIEDJLDLABCIAIBAEIBGB = value;

                Color validatedColor = new Color();
                if (!StringToColorValidator(value, out validatedColor))
                {
                    this.RaisePropertyChanged("AlternateBorderColorHex");
                    return;
                }

                AlternateBorderColor = validatedColor;
                this.RaisePropertyChanged("AlternateBorderColorHex");
            }
        }

        public Color AlternateBorderColor
        {
            get { return PGLNOGMACDIKKPKAFCJKLPCEOJHPIOLIIGAG; }
            set
            {
                if (PGLNOGMACDIKKPKAFCJKLPCEOJHPIOLIIGAG == value) return;

                PGLNOGMACDIKKPKAFCJKLPCEOJHPIOLIIGAG = value;
                AlternateBorderColorHex = (string)LCLJNDMHFEHAEJGADKDGKIGIAMEHGOKEJMAP.ConvertTo(value, typeof(string));
                ClearHashCache("AlternateBorderColorHex");
                this.RaisePropertyChanged("AlternateBorderColorHex");
            }
        }
        #endregion

        #region Alternate light border color
        public string AlternateLightBorderColorHex
        {
            get { return EBHBLBGOAAKJBBJNAIHPMGHIICJIBDFJFAJD; }
            set
            {
                Color validatedColor = new Color();
                if (EBHBLBGOAAKJBBJNAIHPMGHIICJIBDFJFAJD == value) return;
                EBHBLBGOAAKJBBJNAIHPMGHIICJIBDFJFAJD = value;

                if (!StringToColorValidator(value, out validatedColor))
                {
                    this.RaisePropertyChanged("AlternateLightBorderColorHex");
                    return;
                }

                AlternateLightBorderColor = validatedColor;
                this.RaisePropertyChanged("AlternateLightBorderColorHex");
            }
        }

        public Color AlternateLightBorderColor
        {
            get { return BPADEFGOGEJOAPPNCDOKFNDLADEGDDIKLMMC; }
            set
            {
                if (BPADEFGOGEJOAPPNCDOKFNDLADEGDDIKLMMC == value) return;

                BPADEFGOGEJOAPPNCDOKFNDLADEGDDIKLMMC = value;
                AlternateLightBorderColorHex = (string)LCLJNDMHFEHAEJGADKDGKIGIAMEHGOKEJMAP.ConvertTo(value, typeof(string));
                ClearHashCache("AlternateLightBorderColorHex");
                this.RaisePropertyChanged("AlternateLightBorderColorHex");
            }
        }
        #endregion

        #region Group body background color
        public string GroupBodyBackgroundColorHex
        {
            get { return LFIFPEFNEDCLLINJBMJDABMMECKADMFNPDGA; }
            set
            {
                if (LFIFPEFNEDCLLINJBMJDABMMECKADMFNPDGA == value) return;
                LFIFPEFNEDCLLINJBMJDABMMECKADMFNPDGA = value;

                Color validatedColor = new Color();
                if (!StringToColorValidator(value, out validatedColor))
                {
                    this.RaisePropertyChanged("GroupBodyBackgroundColorHex");
                    return;
                }

                GroupBodyBackgroundColor = validatedColor;
                this.RaisePropertyChanged("GroupBodyBackgroundColorHex");
            }
        }

        public Color GroupBodyBackgroundColor
        {
            get { return OHIAOPOPNKEDHMFFLFJFECJCFFJKOMNOPNCJ; }
            set
            {
                if (OHIAOPOPNKEDHMFFLFJFECJCFFJKOMNOPNCJ == value) return;

                OHIAOPOPNKEDHMFFLFJFECJCFFJKOMNOPNCJ = value;
                GroupBodyBackgroundColorHex = (string)LCLJNDMHFEHAEJGADKDGKIGIAMEHGOKEJMAP.ConvertTo(value, typeof(string));
                ClearHashCache("GroupBodyBackgroundColorHex");
                this.RaisePropertyChanged("GroupBodyBackgroundColorHex");
            }
        }
        #endregion

        #region Error color
        public string ErrorColorHex
        {
            get { return LAAKKHKLNKOJCCMDNIOKIGLFGDIJHDBGFGDN; }
            set
            {
                if (LAAKKHKLNKOJCCMDNIOKIGLFGDIJHDBGFGDN == value) return;
                LAAKKHKLNKOJCCMDNIOKIGLFGDIJHDBGFGDN = value;

                Color validatedColor = new Color();
                if (!StringToColorValidator(value, out validatedColor))
                {
                    this.RaisePropertyChanged("ErrorColorHex");
                    return;
                }

                ErrorColor = validatedColor;
                this.RaisePropertyChanged("ErrorColorHex");
            }
        }

        public Color ErrorColor
        {
            get { return BGEONHGLJDECBBAKBMHEJEHLDBEHJIMHCBBK; }
            set
            {
                if (BGEONHGLJDECBBAKBMHEJEHLDBEHJIMHCBBK == value) return;

                BGEONHGLJDECBBAKBMHEJEHLDBEHJIMHCBBK = value;
                ErrorColorHex = (string)LCLJNDMHFEHAEJGADKDGKIGIAMEHGOKEJMAP.ConvertTo(value, typeof(string));
                ClearHashCache("ErrorColorHex");
                this.RaisePropertyChanged("ErrorColorHex");
            }
        }
        #endregion

        #region Warning icon color
        public string WarningIconColorHex
        {
            get { return CFNDCDMCPIJANEMEBKJIKPLLNBFNJNPKIAAM; }
            set
            {
                if (CFNDCDMCPIJANEMEBKJIKPLLNBFNJNPKIAAM == value) return;
                CFNDCDMCPIJANEMEBKJIKPLLNBFNJNPKIAAM = value;

                Color validatedColor = new Color();
                if (!StringToColorValidator(value, out validatedColor))
                {
                    this.RaisePropertyChanged("WarningIconColorHex");
                    return;
                }

                WarningIconColor = validatedColor;
                this.RaisePropertyChanged("WarningIconColorHex");
            }
        }

        public Color WarningIconColor
        {
            get { return PIKEABFMDBICBCEADJILCAJCJBKBJBKBPKLG; }
            set
            {
                if (PIKEABFMDBICBCEADJILCAJCJBKBJBKBPKLG == value) return;

                PIKEABFMDBICBCEADJILCAJCJBKBJBKBPKLG = value;
                WarningIconColorHex = (string)LCLJNDMHFEHAEJGADKDGKIGIAMEHGOKEJMAP.ConvertTo(value, typeof(string));
                ClearHashCache("WarningIconColorHex");
                this.RaisePropertyChanged("WarningIconColorHex");
            }
        }
        #endregion

        #region LED green (enabled) fill color
        public string LedGreenColorHex
        {
            get { return OCHMBPMPFDMHOKHLCIOELAIPACKFHCPMKFMC; }
            set
            {
                Color validatedColor;
                if (OCHMBPMPFDMHOKHLCIOELAIPACKFHCPMKFMC == value) return;
                OCHMBPMPFDMHOKHLCIOELAIPACKFHCPMKFMC = value;

                if (!StringToColorValidator(value, out validatedColor))
                {
                    this.RaisePropertyChanged("LedGreenColorHex");
                    return;
                }
                LedGreenColor = validatedColor;
                this.RaisePropertyChanged("LedGreenColorHex");
            }
        }

        public Color LedGreenColor
        {
            get { return HJNAHIFFEKIGPNGEFFAHLJGBKOMENMCFOOFB; }
            set
            {
                if (HJNAHIFFEKIGPNGEFFAHLJGBKOMENMCFOOFB == value) return;

                HJNAHIFFEKIGPNGEFFAHLJGBKOMENMCFOOFB = value;
                LedGreenColorHex = (string)LCLJNDMHFEHAEJGADKDGKIGIAMEHGOKEJMAP.ConvertTo(value, typeof(string));
                ClearHashCache("LedGreenColorHex");
                this.RaisePropertyChanged("LedGreenColorHex");
            }
        }
        #endregion

        #region LED green (enabled) border color

        public string LedGreenBorderColorHex
        {
            get { return PHEKKCENDCDLGCBOEJNLPEMHHEJLOCBBFHBM; }
            set
            {
                Color validatedColor = new Color();
                if (PHEKKCENDCDLGCBOEJNLPEMHHEJLOCBBFHBM == value) return;
                PHEKKCENDCDLGCBOEJNLPEMHHEJLOCBBFHBM = value;

                if (!StringToColorValidator(value, out validatedColor))
                {
                    this.RaisePropertyChanged("LedGreenBorderColorHex");
                    return;
                }

                LedGreenBorderColor = validatedColor;
                this.RaisePropertyChanged("LedGreenBorderColorHex");
            }
        }

        public Color LedGreenBorderColor
        {
            get { return DKOPKMGIEHIKIFOBDJEHHCAHAIEHLGCFIGFO; }
            set
            {
                if (DKOPKMGIEHIKIFOBDJEHHCAHAIEHLGCFIGFO == value) return;

                DKOPKMGIEHIKIFOBDJEHHCAHAIEHLGCFIGFO = value;
                LedGreenBorderColorHex = (string)LCLJNDMHFEHAEJGADKDGKIGIAMEHGOKEJMAP.ConvertTo(value, typeof(string));
                ClearHashCache("LedGreenBorderColorHex");
                this.RaisePropertyChanged("LedGreenBorderColorHex");
            }
        }
        #endregion
    }
}
