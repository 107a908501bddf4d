/*
 * Holds two kinds of public static fields. Const strings give file names, the pieces of the SQLite
 * connection string, SQL statements and their parameter names. Plain string fields hold the
 * interface texts, in Russian as built in. InitializeLanguage snapshots every non-const field on
 * its first call and writes those values back on every call. LoadLanguage then overwrites fields,
 * matched by name, from a .lng file in the Languages folder next to the assembly. Only non-const
 * fields can change: const values are compiled into their callers, and both methods skip literals.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

/// <summary>
/// Тексты интерфейса (встроенные — ru-RU, остальные языки — файлы в LanguageDir) и постоянные строки работы с БД.
/// </summary>
internal static class Language
{
    #region Constants

    /// <summary>
    /// LoadLanguage returns at once for this name, so the texts keep the values they already hold.
    /// </summary>
    public const string LangDefault = "ru-RU";
    /// <summary>
    /// Appended directly to Path.GetDirectoryName's result, so it carries its own slashes. For name
    /// "en-US" the file becomes the assembly folder + "/Languages/en-US.lng".
    /// </summary>
    public const string LanguageDir = "/Languages/";
    /// <summary>
    /// Search pattern with the same extension as languageFilterExtention; the two must stay in
    /// step.
    /// </summary>
    public const string LanguageFilter = "*.lng";
    public const string languageFilterExtention = ".lng";

    /// <summary>
    /// Same extension as the one in the frmOptionsofdDatabase filter.
    /// </summary>
    public const string DBExtention = ".sdb";
    /// <summary>Префикс временного файла при обновлении формата БД.</summary>
    public const string NewDBName = "~new_";

    public const string DataSource = "Data Source=";
    public const string Password = ";Password=";
    /// <summary>Хвост каждой строки подключения: журнал открывает файл сразу (проверка пароля), GUID хранятся текстом.</summary>
    public const string ConnectionOptions = ";Journal Mode=Delete;BinaryGUID=False;";
    /// <summary>Префикс ключа шифрования: пустой пароль — без ключа.</summary>
    public const string SQLitePassword = "";

    /// <summary>1 — текущий формат файла, 0 — предыдущий.</summary>
    public const string SQLiteMasterTable = "SELECT COUNT(*) FROM sqlite_master WHERE type = 'index' AND name = 'IX_Payments_Category'";
    /// <summary>
    /// SQLite's VACUUM rebuilds the database file and drops its free pages; DBCompressionError is
    /// the text that goes with compression.
    /// </summary>
    public const string SQLiteVacuumDB = "VACUUM";
    /// <summary>
    /// Each placeholder here is spelled exactly like one of the DBfield constants below, which
    /// callers such as Category.Add use to bind values. Renaming either side breaks the binding.
    /// </summary>
    public const string SQLUpdateCurrencyIsUse = "UPDATE [Currencies] SET [IsUse] = @IsUse WHERE [ID] = @ID";
    public const string SQLInsertIntoAccounts = "INSERT INTO [Accounts] ([ID], [Currency_ID], [Name], [Description]) VALUES (@ID, @Currency_ID, @Name, @Description)";
    public const string SQLInsertIntoCategories = "INSERT INTO [Categories] ([ID], [ParentID], [Name], [Description], [Income]) VALUES (@ID, @ParentID, @Name, @Description, @Income)";
    public const string SQLInsertIntoPayments = "INSERT INTO [Payments] ([ID], [Account_ID], [Category_ID], [Date], [Amount], [Description]) VALUES (@ID, @Account_ID, @Category_ID, @Date, @Amount, @Description)";

    /// <summary>
    /// Parameter names include the @ prefix and must match the placeholders in the statements above
    /// character for character.
    /// </summary>
    public const string DBfieldID = "@ID";
    public const string DBfieldIsUse = "@IsUse";
    public const string DBfieldCurrencyID = "@Currency_ID";
    public const string DBfieldName = "@Name";
    public const string DBfieldDescription = "@Description";
    public const string DBfieldParentCategoryID = "@ParentID";
    public const string DBfieldIsIncome = "@Income";
    public const string DBfieldAccountID = "@Account_ID";
    public const string DBfieldCategoryID = "@Category_ID";
    public const string DBfieldDate = "@Date";
    public const string DBfieldAmount = "@Amount";

    #endregion Constants

    #region Texts (ru-RU)

    /// <summary>
    /// Each field name is the key a .lng line must use. A line naming a field that doesn't exist is
    /// skipped without error, so renaming a field silently drops its translations.
    /// </summary>
    public static string Error = "Ошибка";
    public static string Confirm = "Подтверждение";
    public static string ErrorCode = " Код ошибки: ";
    public static string DBConnectionError = "Ошибка подключения к базе данных.";
    public static string DBNotFound = "База данных не найдена.";
    public static string DBCompressionError = "Ошибка при сжатии базы данных.";
    public static string ErrorChangeDBPassword = "Ошибка при смене пароля базы данных.";
    public static string DeleteDatabaseConfirm = "Удалить файл базы данных?";
    public static string IncorrectPassword = "Неверный пароль";
    public static string PasswordsDoNotMatch = "Пароли не совпадают";
    public static string EnterDatabaseName = "Введите имя базы данных";
    public static string DatabaseExists = "База данных с таким именем уже есть";
    public static string ErrorDuringCreate = "Ошибка при создании";
    public static string ErrorDuringUpdate = "Ошибка при обновлении";
    public static string ErrorDuringDelete = "Ошибка при удалении";
    public static string EnterCategory = "Выберите категорию";
    public static string EnterAccount = "Выберите счет";
    public static string IncorrectAmount = "Неверная сумма";
    public static string EnterCategoryName = "Введите название категории";
    public static string Incomes = "Доходы";
    public static string Expenses = "Расходы";
    public static string NewPayment = "Новый платеж";
    public static string EditPayment = "Изменить платеж";
    public static string DeletePayment = "Удалить платеж";
    public static string DeletePaymentConfirm = "Удалить выбранный платеж?";
    public static string NewCategory = "Новая категория";
    public static string EditCategory = "Изменить категорию";
    public static string Yes = "Да";
    public static string No = "Нет";
    public static string frmMainText = "Финансы";
    public static string frmMainmenuItemMenu = "Меню";
    public static string frmMainmenuItemDatabase = "База данных...";
    public static string frmOpenDBText = "Выбор базы данных";
    public static string frmOpenDBlblDatabase = "База данных:";
    public static string frmOpenDBlblPassword = "Пароль:";
    public static string frmOpenDBbtnOpen = "Открыть";
    public static string frmOpenDBCancel = "Отмена";
    public static string frmOpenDBmenuItemExit = "Выход";
    public static string frmOpenDBmenuItemCreateDB = "Новая БД";
    public static string frmOpenDBchkDontShowThisWindow = "Больше не показывать это окно";
    public static string frmDatabaseText = "Свойства базы данных";
    public static string frmDatabaselblDatabase = "Имя:";
    public static string frmDatabaselblDBSize = "Размер, байт:";
    public static string frmDatabaselblDBVersion = "Версия:";
    public static string frmDatabaselblDBHasPassword = "Есть пароль:";
    public static string frmDatabaselblPassword = "Пароль";
    public static string frmDatabaselblCurrent = "Текущий:";
    public static string frmDatabaselblNew = "Новый:";
    public static string frmDatabaselblRepeat = "Повтор:";
    public static string frmDatabasechkShowPassword = "Показать пароли";
    public static string frmDatabasebtnSetPassword = "Задать пароль";
    public static string frmDatabasebtnCompress = "Сжать";
    public static string frmDatabasebtnDelete = "Удалить";
    public static string frmDatabasemenuItemCancel = "Отмена";
    public static string frmAccountName = "Счета";
    public static string frmAccountlblAccounts = "Счета:";
    public static string frmAccountlblName = "Название:";
    public static string frmAccountlblDescription = "Описание:";
    public static string frmAccountlblCurrency = "Валюта:";
    public static string frmAccountbtnAdd = "Добавить";
    public static string frmAccountbtnUpdate = "Изменить";
    public static string frmAccountbtnDelete = "Удалить";
    public static string frmCurrenciesText = "Валюты";
    public static string frmCurrencieslblCurrenciesList = "Используемые валюты:";
    public static string frmCategorylblName = "Название:";
    public static string frmCategorylblDescription = "Описание:";
    public static string frmCategorylblCategoryType = "Тип категории:";
    public static string frmCategoryrbtnIncome = "Доходная";
    public static string frmCategoryrbtnExpense = "Расходная";
    public static string frmCategorymenuItemSave = "Сохранить";
    public static string frmCategorymenuItemCancel = "Отменить";
    public static string frmPaymentlblAccount = "Счет";
    public static string frmPaymentlblCategory = "Категория";
    public static string frmPaymentlblRegularPayment = "Регулярный платеж";
    public static string frmPaymentlblDate = "Дата";
    public static string frmPaymentlblAmount = "Сумма";
    public static string frmPaymentlblDescription = "Описание";
    public static string frmPaymentmenuItemCancel = "Отмена";
    public static string frmReportText = "Отчет";
    public static string frmReportlblReportAccount = "Счет:";
    public static string frmReportlblReportFrom = "С:";
    public static string frmReportlblReportTo = "По:";
    public static string frmReportlblReportIncome = "Доход:";
    public static string frmReportlblReportExpense = "Расход:";
    public static string frmReportlblReportBalance = "Баланс:";
    public static string frmReportmenuItemShowReport = "Показать";
    public static string frmReportmenuItemClose = "Закрыть";
    public static string frmOptionsName = "Настройки";
    public static string frmOptionslblLanguage = "Локализация";
    public static string frmOptionslblChangeLangNote = "*Для применения изменения локализации необходимо перезапустить программу";
    public static string frmOptionslblDisplayedPaymentQuantity = "Кол-во отображаемых проводок";
    public static string frmOptionschkDisplaySubcategoryPayments = "Показывать проводки подкатегорий";
    public static string frmOptionschkUseSelectDBDialog = "Использовать окно выбора БД для входа";
    public static string frmOptionsmenuItemSave = "Сохр.";
    public static string frmOptionsmenuItemCancel = "Отмена";
    /// <summary>
    /// File-dialog filter made of description|pattern pairs. A translation must keep the same
    /// number of | separators, or the pairs no longer line up.
    /// </summary>
    public static string frmOptionsofdDatabase = "SQLite БД (*.sdb)|*.sdb|Все файлы (*.*)|*.*";

    #endregion Texts

    /// <summary>
    /// Null until the first InitializeLanguage call; then maps each non-const field to the value it
    /// held at that moment. InitializeLanguage must therefore run before any LoadLanguage, or the
    /// snapshot stores translated text as the built-in text.
    /// </summary>
    private static Dictionary<FieldInfo, object> builtInTexts;

    /// <summary>
    /// Запоминает встроенные тексты (ru-RU) при первом вызове и возвращает их при следующих.
    /// </summary>
    public static void InitializeLanguage()
    {
        if (builtInTexts == null)
        {
            builtInTexts = new Dictionary<FieldInfo, object>();
            // GetFields also returns the const fields. Those are left out because
            // FieldInfo.SetValue on a literal throws FieldAccessException.
            foreach (FieldInfo field in typeof(Language).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                if (!field.IsLiteral)
                    builtInTexts.Add(field, field.GetValue(null));
            }
        }
        // Runs on every call. Later calls undo whatever an earlier LoadLanguage replaced, so a
        // language can be switched by calling InitializeLanguage and then LoadLanguage.
        foreach (KeyValuePair<FieldInfo, object> text in builtInTexts)
        {
            text.Key.SetValue(null, text.Value);
        }
    }

    /// <summary>
    /// Загружает тексты из файла языка (строки "имя=текст"); для LangDefault или без файла остаются встроенные.
    /// </summary>
    public static void LoadLanguage(string name)
    {
        string file = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + LanguageDir + name + languageFilterExtention;
        // When the file is missing, the method returns silently and the texts keep whatever values
        // they hold.
        if (name == LangDefault || !File.Exists(file))
            return;
        foreach (string line in File.ReadAllLines(file, Encoding.UTF8))
        {
            // Splits at the first '=', so the text itself may contain '='. "a=b=c" sets field a to
            // "b=c". A line with no '=' or starting with '=' is skipped. Nothing is trimmed, so
            // "Yes = Da" looks for a field named "Yes " and is ignored. When two lines name the
            // same field, the later one wins.
            int separator = line.IndexOf('=');
            FieldInfo field = separator > 0 ? typeof(Language).GetField(line.Substring(0, separator)) : null;
            if (field != null && !field.IsLiteral)
                field.SetValue(null, line.Substring(separator + 1));
        }
    }
}
