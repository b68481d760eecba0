namespace QuaneRen.MP2003.SAManager.Domain
{
    //флаги для настройки работы программы
    public enum ApplicationFlags
    {
        /// <summary>
        /// Members keep explicit values and 3 is not used; renumbering one makes an existing number
        /// point to another setting.
        /// </summary>
        SaveDiscWithErrorCondition = 0, //сохранять информацию о скидке с ошибкой?
        SaveDuplicateArts = 1, //сохранять дублирующиеся артикулы?
        SaveDuplicateArtGrps = 2, //сохранять дублирующиеся артикулы в группах?
        SaveNotTrim = 4, //параметр не обрезать запись в бд

        ClntFulInfoForm = 5, //флаг, что нужно отображать полноценную форму заполнения информации о
        //клиентах, а не укороченную для быстрого считывания карт
    }

    //number значения для настройки интерфейса приложения
    public enum ApplicationNumbers
    {
        /// <summary>
        /// Kept explicit so the numeric value stays fixed.
        /// </summary>
        Top = 0, //установить отображение программы на самый верх 
    }
}
