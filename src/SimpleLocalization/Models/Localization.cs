/*
 * Keeps one process-wide set of languages keyed by id, together with a base language, a current
 * language and a list of live SlItem components. The static constructor fills built-in English and
 * Russian tables and makes English both base and current before any other member runs. Switching
 * languages pushes the new text into every registered item and then raises LanguageChanged.
 * Lookups that find no matching language or key log a warning and return the key itself. SlItem
 * instances register and unregister themselves through AddItem and RemoveItem.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Debug = UnityEngine.Debug;

namespace SimpleLocalization.Models
{
    public static class Localization
    {
        /// <summary>
        /// Maps ids to languages; AddLanguage keeps the first language added under an id, so ids
        /// stay unique and this always holds the base language.
        /// </summary>
        private static Dictionary<string, SlLanguage> _languages = 
                new Dictionary<string, SlLanguage>();

        /// <summary>
        /// Components that receive new text on every language change; AddItem keeps duplicates out.
        /// </summary>
        private static readonly List<SlItem> _items = new List<SlItem>();
        
        /// <summary>
        /// Raised with the new current language after all registered items are updated; not raised
        /// when ChangeLanguage returns early.
        /// </summary>
        public static event Action<SlLanguage> LanguageChanged;

        /// <summary>
        /// Set once, by the first Init call, which the static constructor makes with English.
        /// </summary>
        public static SlLanguage BaseLanguage { get; private set; }

        /// <summary>
        /// Never null once the static constructor has run, and always a language held in the
        /// dictionary, because ChangeLanguage only picks ids found there.
        /// </summary>
        public static SlLanguage CurrentLanguage { get; private set; }

        /// <summary>
        /// Every key below gets a value in both languages, so switching between them never falls
        /// back to the raw key for these entries.
        /// </summary>
        static Localization()
        {

            // The first argument becomes Id, which is the dictionary key used by ChangeLanguage
            // and GetValue; the second is stored as Name.
            SlLanguage languageEn = new SlLanguage("en", "English");
            SlLanguage languageRu = new SlLanguage("ru", "Русский");

            // Keys are case-sensitive, so pairs further down such as "Score" and "SCORE" or
            // "Replays" and "REPLAYS" are separate entries with separate texts.
            languageEn.SetValue("GAMETITLE", "BREAK ME TOTALLY");
            languageRu.SetValue("GAMETITLE", "ЛОМАЙ МЕНЯ ПОЛНОСТЬЮ");

            languageEn.SetValue("PlayTip", "Tap and hold");
            languageRu.SetValue("PlayTip", "Нажми и держи");

            languageEn.SetValue("Play", "Play");
            languageRu.SetValue("Play", "Играть");

            languageEn.SetValue("Replays", "Replays");
            languageRu.SetValue("Replays", "Повторы");

            languageEn.SetValue("MoreGames", "More Games");
            languageRu.SetValue("MoreGames", "Ещё Игры");

            languageEn.SetValue("Exit", "Exit");
            languageRu.SetValue("Exit", "Выход");

            languageEn.SetValue("Back", "Back");
            languageRu.SetValue("Back", "Назад");

            languageEn.SetValue("SELECTLEVEL", "LEVEL SELECT");
            languageRu.SetValue("SELECTLEVEL", "ВЫБОР УРОВНЯ");

            languageEn.SetValue("REPLAYS", "REPLAYS");
            languageRu.SetValue("REPLAYS", "ПОВТОРЫ");

            languageEn.SetValue("ComingSoonLevels", "New levels are coming soon...");
            languageRu.SetValue("ComingSoonLevels", "Новые уровни скоро будут...");

            languageEn.SetValue("Level", "Level");
            languageRu.SetValue("Level", "Уровень");

            languageEn.SetValue("Vehicle", "Vehicle");
            languageRu.SetValue("Vehicle", "Транспорт");

            languageEn.SetValue("Score", "Score");
            languageRu.SetValue("Score", "Счёт");

            languageEn.SetValue("LOADING", "LOADING...");
            languageRu.SetValue("LOADING", "ЗАГРУЗКА...");

            // The \n in these values splits the label text onto two lines.
            languageEn.SetValue("PREVPOSE", "PREV\nPOSE");
            languageRu.SetValue("PREVPOSE", "ПРЕД\nПОЗА");

            languageEn.SetValue("NEXTPOSE", "NEXT\nPOSE");
            languageRu.SetValue("NEXTPOSE", "СЛЕД\nПОЗА");

            languageEn.SetValue("VEHICLES", "VEHICLES");
            languageRu.SetValue("VEHICLES", "ТРАНСПОРТ");

            languageEn.SetValue("PROPS", "PROPS");
            languageRu.SetValue("PROPS", "РЕКВИЗИТ");

            languageEn.SetValue("CHARACTER", "CHARACTER");
            languageRu.SetValue("CHARACTER", "ПЕРСОНАЖ");

            languageEn.SetValue("START", "START");
            languageRu.SetValue("START", "СТАРТ");

            languageEn.SetValue("RESET", "RESET");
            languageRu.SetValue("RESET", "ЗАНОВО");

            languageEn.SetValue("EJECT", "EJECT");
            languageRu.SetValue("EJECT", "ВЫБРОС");

            languageEn.SetValue("DONE", "DONE");
            languageRu.SetValue("DONE", "ГОТОВО");

            // Keys may contain spaces, and a lookup must pass the exact string, spaces included.
            languageEn.SetValue("SELECT PLACE", "SELECT PLACE");
            languageRu.SetValue("SELECT PLACE", "ВЫБЕРИТЕ МЕСТО");

            languageEn.SetValue("SCORE", "SCORE");
            languageRu.SetValue("SCORE", "СЧЁТ");

            languageEn.SetValue("BEST", "BEST");
            languageRu.SetValue("BEST", "ЛУЧШИЙ");

            languageEn.SetValue("VEHICLE SELECT", "VEHICLE SELECT");
            languageRu.SetValue("VEHICLE SELECT", "ВЫБОР ТРАНСПОРТА");

            languageEn.SetValue("PROPS SELECT", "PROPS SELECT");
            languageRu.SetValue("PROPS SELECT", "ВЫБОР РЕКВИЗИТА");

            languageEn.SetValue("CHARACTER SELECT", "CHARACTER SELECT");
            languageRu.SetValue("CHARACTER SELECT", "ВЫБОР ПЕРСОНАЖА");

            languageEn.SetValue("DISMOUNT COMPLETED", "DISMOUNT COMPLETED");
            languageRu.SetValue("DISMOUNT COMPLETED", "БРОСОК ЗАВЕРШЕН");

            // The key and the displayed English text differ here; callers look up by the key, not
            // by the English wording.
            languageEn.SetValue("LEVEL RECORD", "!!! NEW RECORD !!!");
            languageRu.SetValue("LEVEL RECORD", "!!! НОВЫЙ РЕКОРД !!!");

            languageEn.SetValue("AGAIN", "AGAIN");
            languageRu.SetValue("AGAIN", "ЕЩЁ РАЗ");

            languageEn.SetValue("TO MENU", "TO MENU");
            languageRu.SetValue("TO MENU", "В МЕНЮ");

            languageEn.SetValue("REPLAY", "REPLAY");
            languageRu.SetValue("REPLAY", "ПОВТОР");

            languageEn.SetValue("GET FREE COINS!", "GET FREE COINS!");
            languageRu.SetValue("GET FREE COINS!", "ПОЛУЧИ МОНЕТЫ!");

            // The colon is part of the value but not of the key.
            languageEn.SetValue("Coins Earned", "Coins Earned:");
            languageRu.SetValue("Coins Earned", "Заработано монет:");

            languageEn.SetValue("Damage Score", "Damage Score:");
            languageRu.SetValue("Damage Score", "Счёт Повреждений:");

            languageEn.SetValue("Air Time Score", "Air Time Score:");
            languageRu.SetValue("Air Time Score", "Счёт в Воздухе:");

            languageEn.SetValue("Flip Score", "Flip Score:");
            languageRu.SetValue("Flip Score", "Счёт Кувырков:");

            languageEn.SetValue("Bone Breaking Score", "Bone Breaking Score:");
            languageRu.SetValue("Bone Breaking Score", "Счёт Переломов Костей:");

            languageEn.SetValue("Dismemberment Score", "Dismemberment Score:");
            languageRu.SetValue("Dismemberment Score", "Счёт Расчленений:");

            languageEn.SetValue("Vehicle Breaking Score", "Vehicle Breaking Score:");
            languageRu.SetValue("Vehicle Breaking Score", "Счёт Поломок Транспорта:");

            // The Russian entry repeats the English text, so the key resolves to the same label in
            // both languages.
            languageEn.SetValue("OK", "OK");
            languageRu.SetValue("OK", "OK");

            languageEn.SetValue("Cancel", "Cancel");
            languageRu.SetValue("Cancel", "Отмена");

            languageEn.SetValue("Resume", "Resume");
            languageRu.SetValue("Resume", "Продолжить");

            languageEn.SetValue("ToMenu", "To Menu");
            languageRu.SetValue("ToMenu", "В Меню");

            languageEn.SetValue("Watch", "Watch");
            languageRu.SetValue("Watch", "Смотреть");

            languageEn.SetValue("PauseDialog", "GAME IS PAUSED");
            languageRu.SetValue("PauseDialog", "ИГРА НА ПАУЗЕ");

            languageEn.SetValue("ExitDialog", "Do you want to exit the game?");
            languageRu.SetValue("ExitDialog", "Хочешь выйти из игры?");

            // {0} is a composite-format placeholder; GetValue returns the text with the
            // placeholder still in it, so showing a value needs string.Format.
            languageEn.SetValue("BuyDialog", "Do you want to buy {0}?");
            languageRu.SetValue("BuyDialog", "Хочешь купить {0}?");

            // The trailing space is part of the value, so text appended after it stays separated.
            languageEn.SetValue("ReplaySpeed", "speed: ");
            languageRu.SetValue("ReplaySpeed", "скорость: ");

            languageEn.SetValue("InputPlaceholder", "Enter text here...");
            languageRu.SetValue("InputPlaceholder", "Введи текст сюда...");

            languageEn.SetValue("SaveReplayDialog", "Enter replay name to save");
            languageRu.SetValue("SaveReplayDialog", "Введи имя повтора для сохранения");

            languageEn.SetValue("ReplayEmptyDialog", "Can't save replay with empty name");
            languageRu.SetValue("ReplayEmptyDialog", "Не могу сохранить повтор без имени");

            languageEn.SetValue("ReplayExistsDialog", "Replay with name {0} already exists");
            languageRu.SetValue("ReplayExistsDialog", "Повтор с именем {0} существует");

            languageEn.SetValue("ReplayDeleteDialog", "Do you want to delete replay {0}?");
            languageRu.SetValue("ReplayDeleteDialog", "Хочешь удалить повтор {0}?");

            languageEn.SetValue("NotEnoughMemoryDialog", "Not enough free memory");
            languageRu.SetValue("NotEnoughMemoryDialog", "Недостаточно свободной памяти");

            languageEn.SetValue("ReplayDialog", "Do you want to start record?");
            languageRu.SetValue("ReplayDialog", "Хочешь начать запись повтора?");

            // The key names a slot, not an English word: here English and Russian use different
            // verbs for the same key.
            languageEn.SetValue("GoalScore", "Score");
            languageRu.SetValue("GoalScore", "Набери");

            languageEn.SetValue("GoalBreak", "Break");
            languageRu.SetValue("GoalBreak", "Cломай");

            languageEn.SetValue("GoalBones", "bones");
            languageRu.SetValue("GoalBones", "кости");
            
            // The GoalBreak* and GoalHit* keys share English texts but have different Russian
            // texts, one per grammatical case, so the two groups are not interchangeable.
            languageEn.SetValue("GoalBreakHead", "head");
            languageRu.SetValue("GoalBreakHead", "голову");
            
            languageEn.SetValue("GoalBreakSpine", "spine");
            languageRu.SetValue("GoalBreakSpine", "спину");
            
            languageEn.SetValue("GoalBreakArm", "arm");
            languageRu.SetValue("GoalBreakArm", "руку");
            
            languageEn.SetValue("GoalBreakLeg", "leg");
            languageRu.SetValue("GoalBreakLeg", "ногу");

            languageEn.SetValue("GoalMake", "Make");
            languageRu.SetValue("GoalMake", "Сделай");

            languageEn.SetValue("GoalAir", "Hold in air");
            languageRu.SetValue("GoalAir", "Пробудь в воздухе");

            languageEn.SetValue("GoalWithoutVehicle", "without vehicle");
            languageRu.SetValue("GoalWithoutVehicle", "без транспорта");

            languageEn.SetValue("GoalHitHead", "head");
            languageRu.SetValue("GoalHitHead", "головой");
            
            languageEn.SetValue("GoalHitSpine", "spine");
            languageRu.SetValue("GoalHitSpine", "спиной");
            
            languageEn.SetValue("GoalHitArm", "arm");
            languageRu.SetValue("GoalHitArm", "рукой");
            
            languageEn.SetValue("GoalHitLeg", "leg");
            languageRu.SetValue("GoalHitLeg", "ногой");

            // The placeholder sits at a different position in each language, which is why the
            // number is formatted into the text rather than appended.
            languageEn.SetValue("GoalVelocity", "Reach {0} km/h velocity");
            languageRu.SetValue("GoalVelocity", "Набери скорость {0} км/ч");

            languageEn.SetValue("GoalTNT", "Explode {0} TNT");
            languageRu.SetValue("GoalTNT", "Взорви {0} TNT");

            languageEn.SetValue("GoalArrows", "Get hit from arrows");
            languageRu.SetValue("GoalArrows", "Получи повреждения от стрел");

            languageEn.SetValue("GoalSaws", "Get hit from saws");
            languageRu.SetValue("GoalSaws", "Получи повреждения от пил");

            languageEn.SetValue("GoalAlive", "without head break");
            languageRu.SetValue("GoalAlive", "без перелома головы");
            
            languageEn.SetValue("GoalMeters", "Move");
            languageRu.SetValue("GoalMeters", "Двигайся");

            languageEn.SetValue("GoalOnce", "at once");
            languageRu.SetValue("GoalOnce", "за бросок");

            languageEn.SetValue("GoalsCompleted", "All goals completed");
            languageRu.SetValue("GoalsCompleted", "Все задания завершены");

            // Each level name below uses its English text as the key.
            languageEn.SetValue("Simple Stairs", "Simple Stairs");
            languageRu.SetValue("Simple Stairs", "Простые Ступеньки");

            languageEn.SetValue("Slide Down", "Slide Down");
            languageRu.SetValue("Slide Down", "Спуск");

            languageEn.SetValue("Straight Line", "Straight Line");
            languageRu.SetValue("Straight Line", "Прямая");

            languageEn.SetValue("Rabbit's Hole", "Rabbit's Hole");
            languageRu.SetValue("Rabbit's Hole", "Кроличья Нора");

            languageEn.SetValue("Big Stairs", "Big Stairs");
            languageRu.SetValue("Big Stairs", "Большие Ступени");

            languageEn.SetValue("Big Slide Down", "Big Slide Down");
            languageRu.SetValue("Big Slide Down", "Большой Спуск");

            languageEn.SetValue("Fun Fans", "Fun Fans");
            languageRu.SetValue("Fun Fans", "Весёлые лопасти");

            languageEn.SetValue("Let's Dance", "Let's Dance");
            languageRu.SetValue("Let's Dance", "Потанцуем");

            languageEn.SetValue("Monster's Jaws", "Monster's Jaws");
            languageRu.SetValue("Monster's Jaws", "Пасть Монстра");

            languageEn.SetValue("Pinball", "Pinball");
            languageRu.SetValue("Pinball", "Пинбол");

            languageEn.SetValue("Meteor Shower", "Meteor Shower");
            languageRu.SetValue("Meteor Shower", "Метеоритный Дождь");

            languageEn.SetValue("Pendulums vs Fans", "Pendulums vs Fans");
            languageRu.SetValue("Pendulums vs Fans", "Маятники против Лопастей");

            languageEn.SetValue("Arrows Shower", "Arrows Shower");
            languageRu.SetValue("Arrows Shower", "Дождь из Стрел");

            languageEn.SetValue("Saws", "Saws");
            languageRu.SetValue("Saws", "Пилы");

            languageEn.SetValue("Choose your Path", "Choose your Path");
            languageRu.SetValue("Choose your Path", "Выбери свой Путь");

            languageEn.SetValue("3 Holes", "3 Holes");
            languageRu.SetValue("3 Holes", "3 Ямы");

            languageEn.SetValue("ZigZag", "ZigZag");
            languageRu.SetValue("ZigZag", "ЗигЗаг");

            languageEn.SetValue("Stairs and Holes", "Stairs and Holes");
            languageRu.SetValue("Stairs and Holes", "Ступени и Ямы");

            languageEn.SetValue("None", "None");
            languageRu.SetValue("None", "Нет");

            languageEn.SetValue("Shop Cart", "Shop Cart");
            languageRu.SetValue("Shop Cart", "Тележка");

            languageEn.SetValue("Chair", "Chair");
            languageRu.SetValue("Chair", "Кресло");

            languageEn.SetValue("Scooter", "Scooter");
            languageRu.SetValue("Scooter", "Самокат");

            languageEn.SetValue("Bed", "Bed");
            languageRu.SetValue("Bed", "Кровать");

            languageEn.SetValue("Skate", "Skate");
            languageRu.SetValue("Skate", "Скейт");

            languageEn.SetValue("Big Skate", "Big Skate");
            languageRu.SetValue("Big Skate", "Большой Скейт");

            languageEn.SetValue("Moped", "Moped");
            languageRu.SetValue("Moped", "Мопед");

            languageEn.SetValue("Bike", "Bike");
            languageRu.SetValue("Bike", "Мотоцикл");

            languageEn.SetValue("Fitball", "Fitball");
            languageRu.SetValue("Fitball", "Фитбол");

            languageEn.SetValue("Jeep", "Jeep");
            languageRu.SetValue("Jeep", "Джип");

            languageEn.SetValue("Sportbike", "Sportbike");
            languageRu.SetValue("Sportbike", "Спортбайк");

            languageEn.SetValue("Sportcar", "Sportcar");
            languageRu.SetValue("Sportcar", "Спорткар");

            languageEn.SetValue("Truck", "Truck");
            languageRu.SetValue("Truck", "Грузовик");

            languageEn.SetValue("Rocket", "Rocket");
            languageRu.SetValue("Rocket", "Ракета");

            languageEn.SetValue("Brick Wall", "Brick Wall");
            languageRu.SetValue("Brick Wall", "Кирпичная Стена");

            languageEn.SetValue("Cinder Brick Wall", "Cinder Brick Wall");
            languageRu.SetValue("Cinder Brick Wall", "Шлакоблочная Стена");

            languageEn.SetValue("Small Ramp", "Small Ramp");
            languageRu.SetValue("Small Ramp", "Маленькая Рампа");

            languageEn.SetValue("Medium Ramp", "Medium Ramp");
            languageRu.SetValue("Medium Ramp", "Средняя Рампа");

            languageEn.SetValue("Big Ramp", "Big Ramp");
            languageRu.SetValue("Big Ramp", "Большая Рампа");

            languageEn.SetValue("Steam", "Steam");
            languageRu.SetValue("Steam", "Пар");

            // The key is spelled "Turrel" while the English value reads "Turret"; lookups must use
            // the key's spelling.
            languageEn.SetValue("Arrow Turrel", "Arrow Turret");
            languageRu.SetValue("Arrow Turrel", "Турель со Стрелами");

            languageEn.SetValue("Bomb Turrel", "Bomb Turret");
            languageRu.SetValue("Bomb Turrel", "Турель с Бомбами");

            languageEn.SetValue("Sticky Bomb Turrel", "Sticky Bomb Turret");
            languageRu.SetValue("Sticky Bomb Turrel", "Турель с Липкими Бомбами");

            languageEn.SetValue("Saw", "Saw");
            languageRu.SetValue("Saw", "Пила");

            languageEn.SetValue("Speed Boost", "Speed Boost");
            languageRu.SetValue("Speed Boost", "Ускорение");

            languageEn.SetValue("TNT Wall", "TNT Wall");
            languageRu.SetValue("TNT Wall", "Стена TNT");

            languageEn.SetValue("Simple", "Simple");
            languageRu.SetValue("Simple", "Простой");

            languageEn.SetValue("Big", "Big");
            languageRu.SetValue("Big", "Большой");

            languageEn.SetValue("Zombie", "Zombie");
            languageRu.SetValue("Zombie", "Зомби");

            // Plural entries hold comma-separated forms that SlLanguage.GetValue(key, number)
            // indexes: 0 for the many form, 1 for the one form and 2 for the few form. English has
            // only two forms, so for example 3 with NPoints gives "points" in English and "очка"
            // in Russian.
            languageEn.SetValue("NPoints", "points,point");
            languageRu.SetValue("NPoints", "очков,очко,очка");

            languageEn.SetValue("NTimes", "times,time");
            languageRu.SetValue("NTimes", "раз,раз,раза");

            languageEn.SetValue("NFlips", "flips,flip");
            languageRu.SetValue("NFlips", "кувырков,кувырок,кувырка");

            languageEn.SetValue("NSeconds", "seconds,second");
            languageRu.SetValue("NSeconds", "секунд,секунду,секунды");

            languageEn.SetValue("NVehicleParts", "vehicle's parts,vehicle's part");
            languageRu.SetValue("NVehicleParts", "частей транспорта,часть транспорта,части транспорта");

            languageEn.SetValue("NParts", "parts,part");
            languageRu.SetValue("NParts", "частей,часть,части");

            // Both English forms are the same here, so English gives "meters" for every count.
            languageEn.SetValue("NMeters", "meters,meters");
            languageRu.SetValue("NMeters", "метров,метр,метра");

            // English goes through Init so it becomes base and current; Russian is only added and
            // stays inactive until ChangeLanguage selects it.
            Init(languageEn);
            AddLanguage(languageRu);
        }
        
        public static void Init (SlLanguage baseLanguage)
        {

            // Only the first call has any effect. The static constructor has already made that
            // call with English before outside code can reach this method, so later calls from
            // elsewhere return here and change nothing.
            if (BaseLanguage != null)
            {
                return;
            }
            BaseLanguage = baseLanguage;
            // Added before it becomes current, so CurrentLanguage is always a member of the
            // dictionary.
            AddLanguage(BaseLanguage);
            CurrentLanguage = BaseLanguage;
        }

        public static void AddLanguage(SlLanguage language)
        {
            // A language whose id is already present is ignored, so the earlier object stays in
            // use; passing null throws when Id is read.
            if (!_languages.ContainsKey(language.Id))
            {
				_languages.Add(language.Id, language);
			}
		}

        /// <summary>
        /// Moves to the next language in GetLanguages order and wraps from the last to the first;
        /// with English and Russian this toggles between the two.
        /// </summary>
        public static void ChangeLanguage()
        {
            List<SlLanguage> languages = GetLanguages();
            // SlLanguage does not override Equals, so IndexOf compares references; CurrentLanguage
            // is the same object that is stored in the dictionary, so it is found.
            int index = languages.IndexOf(CurrentLanguage);
            index++;
            // With two languages, index 1 plus one gives 2, which wraps to 0.
            if (index >= languages.Count)
            {
                index = 0;
            }
            ChangeLanguage(languages[index].Id);
        }

        public static void ChangeLanguage(string languageId)
        {
            // Returns without updating items or raising the event when the id is already current
            // or is unknown.
            if (CurrentLanguage.Id == languageId || !_languages.ContainsKey(languageId))
            {
                return;
            }
            CurrentLanguage = _languages[languageId];
            // Every registered item is refreshed with its own key, whether the component is
            // enabled or not, before listeners learn of the change.
            foreach (var item in _items)
            {
                item.SetValue(CurrentLanguage.Id, item.LocalizationKey);
            }
            if (LanguageChanged != null)
            {
                LanguageChanged(CurrentLanguage);
            }
        }

        public static List<SlLanguage> GetLanguages()
        {
            // Builds a new list on each call, so callers can change it without touching the
            // registry.
            var result = new List<SlLanguage>();
            foreach (var language in _languages.Values)
            {
                result.Add(language);
            }
            return result;
        }

        public static bool IsLanguageExist(string languageId)
        {
            return _languages.ContainsKey(languageId);
        }

        public static string GetValue(string languageId, string key)
        {
            // An unknown language logs and returns the key itself; a known language with an
            // unknown key also returns the key, with the warning logged by SlLanguage.
            if (!IsLanguageExist(languageId))
            {
                Debug.LogWarning(languageId + " is not exist");
                return key;
            }
            return _languages[languageId].GetValue(key);
        }

        public static string GetValue(string languageId, string key, int number)
        {
            // Same fallback as above; otherwise the number picks a plural form, as traced in
            // SlLanguage.GetValue(key, number).
            if (!IsLanguageExist(languageId))
            {
                Debug.LogWarning(languageId + " is not exist");
                return key;
            }
            return _languages[languageId].GetValue(key, number);
        }

        public static string GetValue(string key)
        {
            // No existence check is needed because CurrentLanguage is set by the static
            // constructor.
            return CurrentLanguage.GetValue(key);
        }

        public static string GetValue(string key, int number)
        {
            return CurrentLanguage.GetValue(key, number);
        }

        internal static void AddItem (SlItem item)
        {
            // Called from SlItem.Awake; adding the same component twice leaves one entry, so it is
            // refreshed once per change.
            if (_items.Contains(item))
            {
                return;
            }
            _items.Add(item);
        }

        internal static void RemoveItem(SlItem item)
        {
            // Called from SlItem.OnDestroy so destroyed components are no longer updated; an item
            // that is not in the list is ignored.
            if (!_items.Contains(item))
            {
                return;
            }
            _items.Remove(item);
        }
    }
}
