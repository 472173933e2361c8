/*
 * Holds the user-interface text for four languages as string arrays laid out in the same order,
 * and keeps the chosen language in step with the saved settings and with the default-profile files
 * on disk. GetLanguage turns the stored numeric id into a language name. SaveLanguage turns the
 * name back into an id and writes the settings. GetDefault and Rename work as a pair when the
 * language changes: GetDefault gives the default-profile name in the new language, and Rename
 * moves each default profile file from the name in str[0] to that new name across a fixed list of
 * profile folders. The language name string is the shared key, compared by exact equality in every
 * method.
 */
using System;
using System.Linq;
using System.IO;
using System.Windows.Forms;

namespace rendario
{
    partial class Ct
    {
        /// <summary>
        /// Name of the active language. Every method here compares it by exact, case-sensitive
        /// string equality with the four literals "简体中文", "繁體中文", "Español" and "English", which
        /// are also the names of the four table fields below. A value spelled any other way falls
        /// through to the fallback branches: id 2 in SaveLanguage and null in GetDefault. It starts
        /// as Simplified Chinese and keeps that value until GetLanguage overwrites it from a
        /// recognised id.
        /// </summary>
        public static string language = "简体中文";
        public static int language_id = 1;
        /// <summary>
        /// Active string table. Rename reads entry 0 of it as the name the default profile files
        /// currently carry. So when Rename runs, this must still refer to the table of the language
        /// being left, not the one being switched to. If it is null, or Rename runs before it is
        /// set, indexing it throws.
        /// </summary>
        public static string[] str;
        /// <summary>
        /// Simplified Chinese table. The four tables follow the same order entry by entry, so a
        /// text added to one must go in at the same position in all four to keep every later
        /// position lined up. Entry 0 is the default-profile name. It must equal the literal that
        /// GetDefault returns for "简体中文", because Rename builds file names from entry 0 of the
        /// active table and from GetDefault's result. Entries written with escaped quotes or "\n"
        /// keep those characters as part of the stored text.
        /// </summary>
        public static string[] 简体中文 = {"默认设置","选择启动游戏的EXE文件",
            "选择启动封面图","选择启动头图","您选择的不是一个EXE文件","未输入游戏名称","游戏封面","游戏头图","添加", 
        "自定义游戏名称","添加游戏","游戏已存在","踏板1","踏板2","踏板3","手刹","基座连接踏板模式", "仅在踏板连接基座时可用", "如未连接","则此设置无效","设置踏板校准",
        "未连接","按钮","按钮编号设置","恢复默认","完成设置","设备基础校准","准备校准","请勿踩踏任何一个踏板","误踏可能导致踏板校准数据错误，","这可能影响您的踏板死区数据","开始校准","踩下踏板到适合驾驶的力度","并调节死区","完成并保存",
        "离合拨片设置","离合拨片","离合1","同步离合","离合2","按钮模式","校准","分离位置","最小","最大","查看详情","游戏设置","更改路径","更改","移除","启动游戏","正在运行",
        "启动时间","游戏名称","全部游戏","首页","您需要安装Steam游戏","或手动添加至少一个游戏","手动添加游戏","去Steam安装","连接正常", "力反馈大小","方向盘角度",
        "固定灯光","驾驶反馈","转速反馈","确认调整","亮度","清空","转速提示灯设置","轻松","默认","紧致","高级设定","基本设定","车辆效果","机械效果","平滑等级","回盘速度","车辆悬挂",
        "机械回中","机械阻尼","机械摩擦","中心阻尼","倍频","限位角度","限位力度","游戏效果","游戏惯量","游戏回中","游戏阻尼","游戏摩擦","速魔云存储","本地存储","跳转登录","需要登录您的Altavia账号","存储到当前",
        "储存新参数到云","恢复调整","导入参数","储存新配置","您确定要删除设置","取消","确定","警告","游戏中心","设备管理","软件设置","注册","登陆","正在更新","请不要断开USB连接!","请勿切断电源",
        "更新固件","更新未能成功","请重新连接设备电源、重启软件后重试",
        "重试","基座设置","基座信息","基座工作状态","固件升级","固件版本","产品型号","工作电压","系统状态",
        "当前版本","最新版本","运行良好","您有新的固件可以更新","访问altavia.com下载最新固件","恢复出厂","更新至最新","手动更新","正常","踏板设置","需要156以上版本固件，否则您将无法使用此软件","请确保使用USB数据线直接连接基座与电脑",
        "立刻更新","需要3613以上版本固件","力度调节","力度","滑动以设置刹车力度百分比","一键适配","已启用","灯光设置",
        "固件位置","请添加bin文件","请添加fw文件","请选择文件上传","文件并非altavia固件类型","P2000的固件格式为",
        "基座的固件格式为","兼容模式","正常模式","对中","系统过流","参考电压失准","系统过压",
        "角度超出","接线松动","电机超速","零点丢失","异常","储存到当前","设备校准","当前位置","死区","踏板曲线",
        "与拨片同步","反转换挡方向","反转显示屏","全部表盘","输入设置名称","保存","保存设置","非法输入","仪表设置",
        "基座频道","开机时自动启动","窗口关闭时最小化到系统托盘","快捷键置顶软件","速魔公司版权所有","查看用户协议",
        "设置语言/Language","系统选项","更新软件","下载中心","使用手册","卸载软件","更新完成","您已更新至当前驱动版本",
        "完成","同步","跳过","配置位置","请添加sini文件","请选择配置文件","导入文件","文件并非alpha配置文件","自动","常用",
        "自定义","根据游戏自动适配角度","支持游戏","左侧离合位置","拉动您的左侧离合器拨片","\"到最大, 松开点击下一步\"","取消设置",
        "下一步","右侧离合位置","拉动您的右侧离合器拨片",
        "上一步","退出","设置", "掌上离合校准","卸载",


         "您确定要卸载SimPro Manager及其所有组件吗？","卸载已完成","https://www.altavia.com/download",

         "通常使用正值，数字越大，力回馈越大。如果力回馈方向反了就使用负值。       ",
         "建议从30慢慢向上加到自己可以接受的力度。",
          "数字越大，路面细节越少，手感越顺滑。 ",
           "建议从0开始向上加。",
            "随车速增加，方向盘会加重，提升方向盘稳定性。         ",
            "",
             "针对无力回馈的游戏使用。",
              "模拟赛车建议关闭。",
               "数字越大，想快速转动方向盘就越难，",
                "救车也越难。",
                 "数字越大，转动方向盘需要的力越大。",
                  "无论停车时还是车辆运动时。",
                   "设置方向盘的最大旋转角度。",
                    "建议：卡丁车90度，方程式270 – 360度，拉力赛车460-540度，房车轿车720-900度，    ",
                     "民用车900-1080度，现代化卡车900-1080度。",
                      "数字越大，打到底之后越硬，越打手，打底反弹也越大。      ",
                       "建议用“轻松”或者“默认”即可。",
                        "数字越大，回盘速度越快，越容易救车。",
                         "建议从20开始向上加，过高的回盘速度会导致漂移动作过早的被救回来。        ",
                          "数字越大，对轮胎的荷载感知越清晰，抓地力感知也越明确。      ",
                           "提高采样率，数字越高，采样率越高，Iracing建议开2，其他游戏不建议开。        ",
                            "驱动硬限位，若游戏内限位手感不佳，可将此选项打开       ",
                             "输入和基座一致的角度来实现硬限位。    ",
                              "当其他设置调到最大或最小后，依然无法达到目的时，  ",
                               "可使用游戏效果内的选项进一步调整。",


                               "拖动曲线框上侧红色游标可以调整。",
                                "左边死区加大可避免误触发踏板，增加踏板前段信号输入虚位。",
                                 "右边死区加大可缩短踏板总行程，更容易踩满。",
                                  "纯线性，踏板无缩减。",
                                   "上扬曲线，踏板踩到底之后，头端释放更加精准可控。建议场地赛使用。",
                                    "下斜曲线，踏板刚开始踩踏时更加进准可控。建议大马力车型使用。",
                                     "S曲线，兼顾了刚踩踏的精准和到底释放的进准性，但中间行程不精准。",
                                      "可微调曲线。",
                                       "越小越容易踩满刹车，行程越小，越大越需要用力踩，行程越大。",
                                        "如设备最大最小值不正常，请进行设备校准，标定归零设备。",


                                        "遥测已开启",
                                         "测试版建议反馈",
                                          "问题建议",
                                           "反馈遇到的问题，或你的建议",
                                            "提交",

          "自动匹配参数","H挡模式","SQ序列挡模式","遥测数据表", "急停","校准步骤：\n1. 点“开始校准”按钮\n\n2. 将挡位拔到R➔7➔2➔8的位置\n\n3. 点“校准结束”","基座配置:","方向盘配置:","请前往游戏中心点击一键适配",
          "基座新固件可更新","软件更新可用","需更新到新的固件版本","已连接基座", "已连接主机","校准结束","开启消息提示", "开启软件更新提示", "开启GameSync提示", "开启配置方案提示"
          ,"请勿拉动手刹","误拉可能导致手刹校准数据错误","这可能影响您的手刹死区数据","拉下手刹到适合驾驶的力度","测试版未启用",

          "油门", "刹车", "离合","基本","电机", "彩灯","导入注册表","移除注册表","已完成","自适应力回","压力传感","角度传感","混合算法","电机调整","回馈力度","振动频率","驾驶反馈","启用ABS", "启用TC","推荐预设",
          "底板灯光设置","阻脚板灯光设置","单色灯","呼吸灯","流水灯","亮度调节","全局流水模式","颜色调节","反应延迟","频率","正常", "特快", "快", "慢", "特慢","半离合接触点","踏板跟随","电机测试","踏板方向","刹车角度传感器","刹车压力传感器"

        };
        /// <summary>
        /// Traditional Chinese table, in the same entry order as the other three. Entry 0 equals
        /// the literal in GetDefault's "繁體中文" branch, so the default profile files can be renamed
        /// to and from this language. The calibration-steps entry keeps its "\n" line breaks and
        /// bracket quotes inside a single string, so it still fills only one position.
        /// </summary>
        public static string[] 繁體中文 = {"默認設置","選擇啟動遊戲的EXE文件",
            "選擇啟動封面圖","選擇啟動頭圖","您選擇的不是一個EXE文件","未輸入遊戲名稱","遊戲封面","遊戲頭圖","添加", 
        "自定義遊戲名稱","添加遊戲","遊戲已存在","油門","剎車","離合","手剎","基座連接踏板模式", "僅在踏板連接基座時可用", "如未連接","則此設置無效","設置踏板校準",
        "未連接","按鈕","按鈕編號設置","恢復默認","完成設置","設備基礎校準","準備校準","請勿踩踏任何一個踏板","誤踏可能導致踏板校準數據錯誤，","這可能影響您的踏板死區數據","開始校準","踩下踏板到適合駕駛的力度","並調節死區","完成並保存",
        "離合撥片設置","離合撥片","左側","同步離合","右側","按鈕模式","校準","分離位置","最小","最大","查看詳情","遊戲設置","更改路徑","更改","移除","啟動遊戲","正在運行",
        "啟動時間","遊戲名稱","全部遊戲","首頁","您需要安裝Steam遊戲","或手動添加至少一個遊戲","手動添加遊戲","去Steam安裝","連接正常", "力反饋大小","方向盤角度",
        "固定燈光","駕駛反饋","轉速反饋","確認調整","亮度","清空","轉速提示燈設置","輕鬆","默認","緊緻","高級設定","基本設定","車輛效果","機械效果","平滑等級","回盤速度","車輛懸掛",
        "機械回中","機械阻尼","機械摩擦","中心阻尼","倍頻","限位角度","限位力度","遊戲效果","遊戲慣量","遊戲回中","遊戲阻尼","遊戲摩擦","速魔雲存儲","本地存儲","跳轉登錄","需要登錄您的Altavia賬號","存儲到當前",
        "儲存新參數到雲","恢復調整","導入參數","儲存新配置","您確定要刪除設置","取消","確定","警告","遊戲中心","設備管理","軟件設置","註冊","登陸","正在更新","請不要斷開USB連接！","請勿切斷電源",
        "更新固件","更新未能成功","發生了未知錯誤（錯誤號9890）",
        "重試","基座設置","基座信息","基座工作狀態","固件升級","固件版本","產品型號","工作電壓","系統狀態",
        "當前版本","最新版本","運行良好","您有新的固件可以更新","訪問altavia.com下載最新固件","恢復出廠","更新至最新","手動更新","正常","踏板設置","需要156以上版本固件，否則您將無法使用此軟件","請確保使用USB數據線直接連接基座與電腦",
        "立刻更新","需要3613以上版本固件","力度調節","力度","滑動以設置剎車力度百分比","壹鍵適配","已啟用","燈光設置",
        "固件位置","請添加bin文件","請添加fw文件","請選擇文件上傳","文件並非altavia固件類型","P2000的固件格式為",
        "基座的固件格式為","兼容模式","正常模式","對中","系統過流","參考電壓失準","系統過壓",
        "角度超出","接線鬆動","電機超速","零點丟失","異常","儲存到當前","設備校準","當前位置","死區","踏板曲線",
        "與撥片同步","反轉換擋方向","反轉顯示屏","全部錶盤","輸入設置名稱","保存","保存設置","非法輸入","儀表設置",
        "基座頻道","開機時自動啟動","窗口關閉時最小化到系統托盤","快捷鍵置頂軟件","速魔公司版權所有","查看用戶協議",
        "設置語言 / Language","系統選項","更新軟件","下載中心","使用手冊","卸載軟件","更新完成","您已更新至當前驅動版本",
        "完成","同步","跳過","配置位置","請添加sini文件","請選擇配置文件","導入文件","文件並非alpha配置文件","自動","常用",
        "自定義","根據遊戲自動適配角度","支持遊戲","左側離合位置","拉動您的左側離合器撥片","\"到最大, 鬆開點擊下一步\"","取消設置",
        "下一步","右側離合位置","拉動您的右側離合器撥片",
        "上一步","退出","設置","掌上離合校準","卸載",


         "您確定要卸載SimPro Manager及其所有組件嗎？","卸載已完成","https://www.altavia.com/download",

         "通常使用正值，數字越大，力回饋越大。如果力回饋方向反了就使用負值。",
         "建議從30慢慢向上加到自己可以接受的力度。",
          "數字越大，路面細節越少，手感越順滑。",
           "建議從0開始向上加。",
            "隨車速增加，方向盤會加重，提升方向盤穩定性。",
            "",
             "針對無力回饋的遊戲使用。",
              "模擬賽車建議關閉。",
               "數字越大，想快速轉動方向盤就越難，",
                "救車也越難。",
                 "數字越大，轉動方向盤需要的力越大。",
                  "無論停車時還是車輛運動時。",
                   "設置方向盤的最大旋轉角度。",
                    "建議：卡丁車90度，方程式270 – 360度，拉力賽車460 - 540度，房車轎車720 - 900度，",
                     "民用車900 - 1080度，現代化卡車900 - 1080度。",
                      "數字越大，打到底之後越硬，越打手，打底反彈也越大。",
                       "建議用“輕鬆”或者“默認”即可。",
                        "數字越大，回盤速度越快，越容易救車。",
                         "建議從20開始向上加，過高的回盤速度會導致漂移動作過早的被救回來。",
                          "數字越大，對輪胎的荷載感知越清晰，抓地力感知也越明確。",
                           "提高采樣率，數字越高，採樣率越高，Iracing建議開2，其他遊戲不建議開。",
                            "驅動硬限位，若遊戲內限位手感不佳，可將此選項打開",
                             "輸入和基座一致的角度來實現硬限位。",
                              "當其他設置調到最大或最小後，依然無法達到目的時，",
                               "可使用遊戲效果內的選項進一步調整。",


                               "拖動曲線框上側紅色游標可以調整。",
                                "左邊死區加大可避免誤觸發踏板，增加踏板前段信號輸入虛位。",
                                 "右邊死區加大可縮短踏板總行程，更容易踩滿。",
                                  "純線性，踏板無縮減。",
                                   "上揚曲線，踏板踩到底之後，頭端釋放更加精準可控。建議場地賽使用。",
                                    "下斜曲線，踏板剛開始踩踏時更加進準可控。建議大馬力車型使用。",
                                     "S曲線，兼顧了剛踩踏的精準和到底釋放的進準性，但中間行程不精準。",
                                      "可微調曲線。",
                                       "越小越容易踩滿剎車，行程越小，越大越需要用力踩，行程越大。",
                                        "如設備最大最小值不正常，請進行設備校準，標定歸零設備。",


                                        "遙測已開啟",
                                         "測試版建議反饋",
                                          "問題建議",
                                           "反饋遇到的問題，或你的建議",
                                            "提交",

           "自動匹配參數","H擋模式","SQ序列擋模式","遙測數據表", "急停","校準步驟：\n1. 點「開始校準」按鈕\n\n2. 將擋位拔到R➔7➔2➔8的位置\n\n3. 點「校準結束」","基座配置:","方向盤配置:","請前往遊戲中心點擊一鍵適配",
          "基座新固件可更新","軟件更新可用","需更新到新的固件版本","已連接基座", "已連接主機","校準結束","開啟消息提示", "開啟軟體更新提示", "開啟GameSync提示", "開啟配置方案提示"
          ,"請勿拉動手剎","誤拉可能導致手剎校準數據錯誤","這可能影響您的手剎死區數據","拉下手剎到適合駕駛的力度","測試版未啟用",

           "油門", "剎車", "離合","基本","電機", "彩燈", "遊戲註冊表","移除註冊表","完成","兼容模式","壓力傳感","角度傳感","混合算法","電機調整","回饋力度","振動頻率","駕駛反饋","啓用ABS", "啓用TC", "推薦預設",
          "底板燈光設置","阻腳板燈光設置","單色燈","呼吸燈","流水燈","亮度調節","全局流水模式","顏色調節","反應延遲","頻率","正常", "特快", "快", "慢", "特慢","半離合接觸點","踏板跟隨","電機測試","踏板方向","刹車角度感測器","刹車壓力感測器"

        };


        /// <summary>
        /// Spanish table, in the same entry order as the others. Entry 0, "Por defecto", equals
        /// GetDefault("Español"), and Rename depends on that match when it turns the Spanish
        /// default profile names into another language's names. Some rows hold several strings on
        /// one source line. Positions are counted per string, not per line, so an edit must be
        /// placed by counting entries.
        /// </summary>
        public static string[] Español = {"Por defecto", "Selecciona el ejecutable del juego",
            "Selecciona la imagen principal", "Selecciona la imagen de fondo", "No has seleccionado el ejecutable del juego", "Nombre del juego no introducido", "Imagen del juego","Fondo de la imagen del juego",
        "Agregar", "Nombre del juego", "Agregar juego", "El juego ya existe", "Acelerador","Freno", "Embrague", "Freno de Mano", "Accesorios con protocolo Can - Bus", "Solo disponible cuando los accesorios ALTAVIA estan conectados directamente a la base","Si no esta conectado a un accesorio ALTAVIA", "El puerto del protocolo Can - Bus no tiene efecto en esta pagina", "Calibracion de pedales y freno de mano",
        "Desconectado","Botones", "Cambiar el perfil de botones","Resetear a por defecto","Completa la configuracion", "Calibracion de ejes", "Listo para calibrar", "No pises ningun pedal", "Deja el pedal en su posicion por defecto", "Pulsa en iniciar calibracion para comenzar", "Iniciar calibracion", "Pisa cada pedal hasta su maxima extension para fijar su punto maximo.", "Ajuste fino del recorrido maximo del pedal variando el deslizador.", "Guardar y terminar",
        "Ajustes de embrague de volante","Embragues de volante","Embrague izquierdo","Embragues sincronizados","Embrague derecho","Modo de pulsador","Calibrado","Porcentaje","Min.","Max.","Detalles del juego", "Ajustes del juego", "Cambiar directorio", "Cambiar","Borrar","Ejecutar juego","Cargando", "Tiempo de carga","Nombre del juego","Todos los juegos","INICIO","Necesitas instalar el juego de Steam","o al menos instalar un juego.","Anadir juego manualmente","Ir a la instalacion de Steam","Conectado","Fuerza total", "Angulo del volante",
        "Estatico","Telemetria","RPM", "Confirmar Ajustes","Brillo","Limpiar","Configurar RPM e indicador de cambio de marcha","Suave","Predeterminado","Duro","Ajustes avanzados","Ajustes basicos","Coche","Mecanica","Nivel de suavizado","Velocidad de retorno del volante","Suspensiones",
        "Muelle mecanico","Amortiguador mecanico","Friccion mecanica","Inercia mecanica","Nivel de interpolacion","Bloqueo de giro por software","Intensidad del bloqueo de giro por software","Efectos del juego","Inercia del juego","Muelle del juego","Amortiguador del juego","Friccion del juego","Guardados en la nube","Guardados en tu ordenador","Pulsar para identificarte","Por favor identificate con tu cuenta de ALTAVIA","Guardar",
        "Guardar en la nube","Deshacer cambios","Importa Perfiles","Crear nuevo perfil","Seguro que quieres borrar el ajuste ?", "Cancelar","Confirmar","Alerta","JUEGOS","DISPOSITIVOS","OPCIONES","INICIAR","ID", "Actualizando","No desconectes el USB!","No apagues la base!",
        "Actualizar firmware","La actualizacion ha fallado","Error desconocido(error code 9890)",
        "Reintentar","Ajustes de la base","Informacion de la base","Estado de la base","Actualizacion de firmware","Version de firmware","Modelo","Voltaje","Estado del sistema",
        "Version Actual","Ultima version","Normal","Hay un nuevo firmware disponible","Ve a altavia.com para descargar el ultimo firmware disponible","Reseteo de fabrica","Actualizar a ultima version","Actualizacion manual","Normal","Ajustes de pedales","Se necesita version de firmawre 156 o superior","Si no, no podras usar el software.",
        "Actualizar inmediatamente","Se necesita version de firmware 3613 o superior","Ajustar fuerza","Fuerza :","Usar el deslizador para ajustar la fuerza de frenado","Adaptación con un solo clic","Habilitado","Ajustes de luces",
        "Ubicacion del firmware","Selecciona un fichero.bin","Selecciona un fichero.fw","Instalar firmware","Este fichero no es un firmware compatible","El formato del firmware para el P2000 es",
        "El formato del firmware para la base es","Mode de compatibilidad","Modo normal","Centro","Exceso de corriente","El voltaje de referencia es fuera de rango","Exceso de voltaje",
        "Fuera de angulo","Cables desconectados","Exceso de velocidad en el motor","Punto central perdido","Valor no normal","Guardar","Calibracion","Posicion actual :","Zona muerta","Linealidad",
        "Sincronizar con levas","Invertir leva","Invertir pantalla","Todas las pantallas","Nombre del perfil","Guardar","Guardar ajustes","Entrada erronea","Seleccion de pantalla",
        "Canal","Arrancar automaticamente con el pc","Minimizar en bandeja del sistema al cerrar","Crear acceso directo","Copyright ALTAVIA Corporation","Leer el Acuerdo de usuario",
        "Seleccionar lenguaje :","Opciones del sistema : ","Descargar el ultimo software y firmware","Centro de descargas","Manuales","Desinstalar simpro manager","Actualizacion correcta!","Firmware correctamente instalador.Pulsa para confirmar.","Confirmar","Sinc.","Saltar","Ubicacion del perfil","Selecciona un fichero.ini para importar","Importar perfil","Importar perfil","ste fichero no es compatible!","Automatico","Comun",
        "Personalizado","Ajusta automaticamente angulo giro volante en juegos compatibles","Soporte del juego","Calibrar leva de embrague izquierda","Presiona la leva izquierda de embrague hasta el maximo","Suelta la leva de embrague y pulsa Siguiente / Confirmar","Cancelar ajuste",
        "Siguiente","Calibrar leva izquierda embrague","Presiona la leva derecha de embrague hasta el maximo.",
        "Atras","Salir","Ajustes", "Calibracion embragues de volante","Desinstalar",


         "Seguro que quieres desinstalar SimPro Manager y todos sus componentes ?","Desinstalacion completada!","https://www.altavia.com/download",

         "Valores mas altos = FFB mas fuerte / Valores mas bajos = FFB mas debil",
         "Establezca esto en un valor negativo para invertir / revertir la señal FFB.",
          "Valores mas altos = FFB mas suave con menos ruido y resonancia, pero disminuye el detalle.",
           "Valores mas bajos = FFB mas nitido y detallado, pero introduce ruido y resonancia.",
            "Aumente este valor para agregar mas masa al",
            "volante a costa de una respuesta reducida.",
             "Intenta constantemente regresar la rueda a la posicion central.",
              "Los valores mas altos aumentan la fuerza de este efecto..",
               "Agrega una friccion suave para simular la sensacion.",
                "de estar conectado a una cremallera de direccion asistida.",
                 "Agrega una friccion pegajosa para simular la sensacion de los neumaticos en",
                  "En la carretera.Añade peso y aumenta la estabilidad de la rueda.",
                   "Establece la rotacion maxima de la direccion",
                    "para tu rueda.El limite de bloqueo se suaviza",
                     "comparte este valor si la sincronizacion esta habilitada.",
                      "Seleccione que duro se siente el bloqueo por software cuando",
                       "se alcanza la rotacion maxima de la direccion.",
                        "La velocidad a la que la rueda puede responder a los cambios de FFB.",
                         "Disminuya este valor si la direccion se siente demasiado sensible.",
                          "0 = Suspension suave | 9 = Suspension rigida",
                           "Aumenta la muestra de señales FFB de menor calidad.Aumente este valor para multiplicar la señal FFB entrante.",
                            "Ajuste manualmente el angulo en el que el bloqueo suave tiene efectividad",
                             "afecta a la linealidad de la direccion. * El boton de sincronizacion debe estar desactivado *",
                              "Estos son los efectos activos generados",
                               "Por el juego(Predeterminado = 100 %)",

                               "Deslice a la izquierda o a la derecha para fijar una",
                                "Zona muerta al principio",
                                 "o al final del recorrido de los pedales.",
                                  "Lineal = Salida suave y progresiva.",
                                   "Convexo = El recorrido inicial del pedal tiene una mayor sensibilidad que disminuye a medida que se pisa el pedal.",
                                    "Concavo = El recorrido inicial del pedal tiene una sensibilidad disminuida que aumenta a medida que se pisa el pedal.",
                                     "Curva S = Las etapas inicial y final del pedal son menos sensibles.",
                                      "Deslice hacia arriba o hacia abajo para crear una curva personalizada(afecta a la linealidad)",
                                       "Si este parametro es menor, los pedales seran mas sensibles.A la inversa.",
                                        "Haga clic para calibrar sus pedales P2000",


                                        "Telemetria habilitada!",
                                         "Enviar comentarios",
                                          "Comentarios y sugerencias",
                                           "Aporte sus comentarios o sugerencias a continuacion",
                                            "Enviar",
          
          "perfil automático","Cambio en H","Secuencial","Telemetría","Emergencia desactivada","Instrucciones para calibrar: 1. Pulse el boton \"comenzar calibración\".\n\n2. Coloque la palancs de cambio en las posiciones \"R➔7➔2➔8\".\n\n3. Pulse el boton \"Finalizar calibración\".","básica:","del volante:","Ve a Game Center y haz clic en GameSync",
          "Base Se puede actualizar el nuevo firmware","Actualizaciones de software disponibles","Necesidad de actualizar a una nueva versión de firmware","Conectar a la base","Conectar al PC","Finalizar",

"Habilitar la notificación" ,"Habilitar notificación de actualización de software" ,"Habilitar notificación de sincronización de juegos" ,"Habilitar notificación de perfil"
,"NO tire del freno de mano.","La tracción errónea puede dar lugar a datos defectuosos para la calibración del freno de mano.","Puede afectar el valor de la zona muerta del freno de mano.","Tire de la palanca del freno de mano para encontrar una fuerza adecuada para conduciry ajustar la zona muerta.","No habilitado en la versión Beta",

         "Acelerador" ,"Freno" ,"Embrague" ,"Básico" ,"Motor" ,"CONDUJO" ,"Registro del juego" ,"Eliminar registro" ,"Terminado" ,"Modo de compatibilidad" ,"presión" ,"ángulo" ,"mezcla" ,"motor" ,"Fortaleza" ,"frecuencia" ,"conducir" ,"ABS" ,"TC" ,"recomendar"
         ,"placa inferior" ,"pies" ,"monocromo" ,"respirar" ,"agua corriendo" ,"brillo" ,"flujo mundial" ,"color" ,"Demora" ,"frecuencia" ,"normal" ,"expresar" ,"rápido" ,"lento" ,"Despacio despacio" ,"Clutch point " ,"El pedal sigue" ,"Prueba del motor" ,"Orientación del pedal" ,"Sensor de ángulo de frenado" ,"sensor de presión de frenado"
        };

        /// <summary>
        /// Sets language from the persisted numeric id in the settings. The ids are 0 for
        /// Simplified Chinese, 1 for Traditional Chinese, 2 for English and 3 for Spanish. This is
        /// the reverse of SaveLanguage for those four ids. The numbering does not follow the order
        /// in which the tables are declared in this file: English is id 2 but is declared last.
        /// </summary>
        public static void GetLanguage()
        {

            // There is no default branch. An id outside 0 to 3 leaves language as it was,
            // initially "简体中文", so an unexpected stored id does not reset the language to any
            // other value.
            switch (Settings.items.AppLanguageId)
            {
                // Id 0 selects Simplified Chinese, the same name that SaveLanguage maps back to 0.
                case 0:
                    language = "简体中文";
                    break;
                case 1:
                    language = "繁體中文";
                    break;
                // Id 2 selects English, the id that SaveLanguage also writes for any name it does
                // not recognise.
                case 2:
                    language = "English";
                    break;
                // Id 3 selects Spanish, the last id this switch handles.
                case 3:
                    language = "Español";
                    break;
             
            }
        }
     

        /// <summary>
        /// Writes the id that matches the current language back into the settings and saves them at
        /// once. Any name other than the three checked explicitly is stored as 2. That includes
        /// "English" and unrecognised values. For example, language "Deutsch" saves id 2, and a
        /// later GetLanguage then sets "English", so an unknown name comes back as English after a
        /// save and reload.
        /// </summary>
        public static void SaveLanguage()
        {
            // The comparisons run in order and stop at the first match. Only exact matches of the
            // Chinese and Spanish names get ids 0, 1 and 3.
            if (language == "简体中文") Settings.items.AppLanguageId = 0;
            else if (language == "繁體中文") Settings.items.AppLanguageId = 1;
            else if (language == "Español") Settings.items.AppLanguageId = 3;
            else Settings.items.AppLanguageId = 2;
            // WriteSettings runs after AppLanguageId has been assigned on every branch, so the
            // saved settings always carry the id just chosen. Calling it before the assignment
            // would persist the previous id.
            Settings.WriteSettings();
        }
        /// <summary>
        /// Returns the default-profile name for a language name without touching str, using
        /// hard-coded literals. Each literal equals entry 0 of the matching table: "默认设置", "默認設置",
        /// "Por defecto" and "Default". This lets a caller learn the target name before the active
        /// table changes. For an unrecognised name it returns null. Rename dereferences its
        /// argument through Replace, so passing that null on to Rename would throw
        /// NullReferenceException before any file is moved.
        /// </summary>
        public static string GetDefault(string next_language)
        {
            // Same exact, case-sensitive equality as the other methods. "english" or a name with a
            // trailing space reaches the null branch.
            if (next_language == "简体中文")
            {

                return "默认设置";
            }
            else if (next_language == "繁體中文")
            {
                return "默認設置";
            }

            else if (next_language == "Español")
            {
                return "Por defecto";
            }
            else if (next_language == "English")
            {
                return "Default";
            }
            else
            {
                // Null is the only result for an unknown language name. The caller must check for
                // it before using the value as a file name.
                return null;
            }

        }

        /// <summary>
        /// Renames the default profile file in each of the 17 folders listed below. It moves each
        /// one from the current default name, str[0], to next_default and keeps each folder's own
        /// extension. The renames are not undone as a group. If one File.Move throws, the folders
        /// before it are already renamed and the ones after it are untouched. The names on disk are
        /// then mixed until the missing file is restored and the call is repeated.
        /// </summary>
        public static void Rename(string next_default)
        {
            // Removes only the two-character "\r\n" sequence from the new name. A lone "\r" or
            // "\n" stays in the name and so becomes part of every new file name. For example,
            // "Default\r\n" becomes "Default".
            next_default = next_default.Replace("\r\n", "");
            // Each row pairs a folder, relative to the application's startup directory, with the
            // file extension used in that folder. Every folder entry starts and ends with a
            // backslash, so joining startup path, folder, name and extension gives a full file
            // path with no extra separator. There are four cloud and four local sini folders, four
            // effect folders (FX, FX_pro, GT, GTS), three pedal folders that share ".inf", and two
            // Q1 folders: 17 rows in total.
            string[,] targets = {
                { "\\cloud\\sini\\m10\\", ".sini" },
                { "\\cloud\\sini\\alpha\\", ".sini" },
                { "\\cloud\\sini\\alpha_mini\\", ".sini" },
                { "\\cloud\\sini\\alpha_u\\", ".sini" },
                { "\\local\\sini\\m10\\", ".sini" },
                { "\\local\\sini\\alpha\\", ".sini" },
                { "\\local\\sini\\alpha_mini\\", ".sini" },
                { "\\local\\sini\\alpha_u\\", ".sini" },
                { "\\FX\\", ".fx" },
                { "\\FX_pro\\", ".fxpro" },
                { "\\GT\\", ".gt" },
                { "\\GTS\\", ".gts" },
                { "\\pedals\\P2000\\", ".inf" },
                { "\\pedals\\P1000\\", ".inf" },
                { "\\pedals\\TB1\\", ".inf" },
                { "\\Q1\\", ".q1" },
                { "\\Q1S\\", ".q1s" }
            };
            // GetLength(0) is the number of rows, 17, so k visits each folder exactly once. Column
            // 0 of a row is the folder and column 1 is the extension.
            for (int k = 0; k < targets.GetLength(0); k++)
            {
                // Application.StartupPath is the directory that holds the running executable, so
                // the folders are found relative to the program's location rather than the current
                // working directory.
                string folder = Application.StartupPath + targets[k, 0];
                // The old name comes from the active table. Example: with str[0] = "Por defecto",
                // row 0 gives startup path + "\cloud\sini\m10\Por defecto.sini".
                string old_path = folder + str[0] + targets[k, 1];
                // With next_default = "Default", the same row gives startup path +
                // "\cloud\sini\m10\Default.sini". Only the name part changes; folder and extension
                // stay the same.
                string new_path = folder + next_default + targets[k, 1];
                // File.Move throws IOException when the destination already exists. Deleting any
                // file that already has the new name first lets the move replace it. That earlier
                // file's contents are lost.
                if (File.Exists(new_path)) File.Delete(new_path);
                // File.Move throws FileNotFoundException when old_path does not exist. That ends
                // the loop at this row and leaves the later folders unrenamed.
                File.Move(old_path, new_path);
            }
        }

        /// <summary>
        /// English table, in the same entry order as the other three. Entry 0, "Default", equals
        /// GetDefault("English"). Many entries carry leading or trailing spaces, and one embeds
        /// "\r\n". These are stored and returned exactly as written, so any comparison against
        /// these texts must include the spaces. An empty string still takes up one position and
        /// keeps the entries after it in line.
        /// </summary>
        public static string[] English = {"Default", "Select the game's EXE file",
            "Select a cover image", "Select a background image","You haven't selected an EXE file", "Game name not entered", "Game Cover", "Game Background Image",
        "Add", "Game Name", "Add Game", "Game exist", "Pedal1", "Pedal2", "Pedal3", "Handbrake",  "Can - Bus Accessories", "          Only available when Altavia accessories are connected directly to the base.","          If a Altavia accessory isn't connected to","the Can - Bus port, this page has no effect.","Pedal& Handbrake Calibration",
        "Disconnected","Button Inputs", "Change Button Layout", "Reset to Default", "Complete Setup", "Axis Calibration", "Ready to calibrate", "Do NOT step on any pedal", "Leave the pedals in their default position","then click Start Calibration to begin.", "Start Calibration", "Press each pedal to it's maximum extent to set the range.","Fine tune the maximum range by adjusting the slider.","Save and Complete",
        "Clutch Paddle Settings","Clutch Paddles","Clutch 1","Clutches Synced","Clutch 2","Button Mode","Calibration", "Ratio","Min.","Max.", "Game Details",
        "Game Settings","Change Path","Change","Remove","Launch game","Loading","Startup Time","Game Name","All Games","HOME","You need to install the Steam game","or manually add at least one game.","Manually add game", "Go to Steam installation", "Connected",
        "Total Force", "Steering Wheel Angle", "Static", "Telemetry","RPM", "Confirm Adjustment", "Brightness", "Clear", "RPM & Shift Indicator Setup", "Soft", "Default", "Firm", "Advanced Settings", "Basic Settings", "Vehicle", "Mechanical", "Smooth Level", "Wheel Return Speed", "Vehicle Suspension",
        "Mechanical Spring", "Mechanical Damper", "Mechanical Friction", "Dynamic Damper", "Interpolation Level","Manual Soft Lock Limit", "Soft Lock Strength", "Game Effects", "Game Inertia", "Game Spring", "Game Damper", "Game Friction", "Cloud Saves","Local Saves","Click to log in","Please log into your Altavia account","Save",
        "Save to cloud","Revert Changes","Import Profile","Create New Profile", "Are you sure you want to delete the setting", "Cancel", "Confirm","Warning","GAMES","DEVICES","OPTIONS","Register", "Login", "Updating", "Do NOT disconnect the USB connection!","Do not power off wheelbase!",
        "Update Firmware", "Update failed.", "Please restart the base and simpro manager and try again.",
        "Confirm","WheelBase Options","Base Information","Wheelbase Status","Firmware Update","Firmware Version","Model","Voltage","System Status",
        "Current Version", "Latest Version", "Normal", "There is new firmware available", "Visit Altavia.com to Download the Latest Firmware", "Factory Reset", "Update to Latest", "Manual Update", "Normal", "Pedal Options", "Requires firmware version 156 and above, otherwise you will not be able to use the software", "Please ensure that the USB cable from the wheelbase is connected directly to your PC.",
        "Update Immediately", "Requires firmware version 3613 or higher", "Adjust Force","Force :", "Use slider to adjust Brake Force", "Game Sync", "Enabled", "Light Settings",
        "Firmware Location", "Please select a bin file", "Select fw file", "Install Firmware", "The file is an incompatible firmware type", "The firmware format of P2000 is",
        "The firmware format of the base is", "Compatibility Mode", "Normal mode", "Center", "Over Current", "The reference voltage is out of focus", "Over Voltage",
        "Out of Angle", "Loose Wiring", "Motor Over Speed", "Center Point Lost", "Abnormal", "Save", "Calibration", "Current Position :", "Deadzone","Linearity",
        "Sync with Paddles", "Invert Lever", "Invert Display", "All Dashes", "Profile Name", "Save", "Save settings", "Invalid input", "Dash Selector",
        "Channel", "Auto start when PC is powered ON", "Minimize to system tray when closed", "Create Shortcut", "Copyright ALTAVIA Corporation", "Review the User Agreement",
        "Select Language :", "System Options :", "Download Latest Software & Firmware",  "Download Center", "Manuals", "Uninstall SimPro Manager","Update Complete!","Firmware successfully installed.Click Confirm to continue.", "Confirm", "Sync", "Skip", "Profile Location", "Select a sini file to import", "Import Profile", "Import Profile", "This file is incompatible!", "Auto", " Common",
        "Custom  ", "Auto adjust angle for supported games", "Game Support", "Calibrate Left Clutch", "Pull the LEFT Clutch Paddle to it's maximum extent.", "Release the paddle then click Next / Confirm", "Cancel setting",
        "Next", "Calibrate Right Clutch", "Pull the RIGHT Clutch Paddle to it's maximum extent.",
        "Go Back", "Exit","Settings", "Wheel Clutch Calibration", "Uninstall", 

        "Are you sure you want to Uninstall SimPro Manager and all its components ?", "Uninstall completed!","https://www.altavia.com/download",

        "Higher Values = Stronger FFB | Lower Values = Weaker FFB                    ",
        "Set this to a Negative value to Invert / Reverse the FFB signal.                    ",
        "Higher Values = Smoother FFB with less Noise and Resonance but decreases detail.                         ",
        "Lower Values = Sharper and more detailed FFB but introduces Noise and Resonance.                         ",
        "","Damping strength increases as your speed increases.                     \r\nUsed to reduces Oscillations during straights.               ",
        "Constantly tries to return the wheel to Center position.               ",
        "Higher values increase the strength of this effect.               ",
        "Adds a smooth friction to simulate the feeling               ",
        "of being connected to a power steering rack.               ",
        "Adds a sticky friction to simulate the feeling of tires on               ",
        "the road.Adds weight and increases wheel stability.",
        "Sets the maximum Steering Rotation               ",
        "for your wheel.Soft Lock limit will          ",
        "share this value if Sync is enabled.          ",
        "Select how firm the Soft Lock feels when               ",
        "maximum steering rotation is reached.               ",
        "The speed at which the Wheel can respond to FFB changes.               ",
        "Decrease this value if steering feels too responsive.               ",
        "0 = Soft Suspension | 9 = Stiff Suspension          ",
        "Upsamples lower quality FFB signals.Increase this value to multiply the incoming FFB signal.                           ",
        "Manually set the angle at which the Soft Lock takes effect without                    ",
        "affecting steering Linearity. * Sync Button Must Be Disabled *          ",
        "These are Active Effects produced            ",
        "by the game(Default = 100 %)            ",
        "Slide Left or Right to set a        ",
        "Deadzone at the Beginning        ",
        "or End of the travel.        ",
        "Linear = Smooth and Progressive Output.          ",
        "Convex = Initial travel has Increased sensitivity that Decreases as the axis is engaged.                         ",
        "Concave = Initial travel has Decreased sensitivity that Increases as the axis is engaged.                         ",
        "S - Curve = Initial and Final stages of the travel are Less sensitive.                 ",
        "Slide Up or Down to create a custom curve(Affects Linearity)               ",
        "If this parameter is smaller, the pedals will be more sensitive.Vice versa.                                         ",
        "Click to Calibrate your Altavia Pedals and /or Handbrake               ",


        "Telemetry Enabled!",
        "Provide Feedback",
        "Feedback & Suggestions",
        "Provide feedback or suggestions below",
        "Submit",


         "Auto Profile","H Shifter","Sequential","Telemetry Log", "Emergency Off","Calibration Steps: \n1. Click the \"Start Calibration\" button.\n\n2. Put the gear lever to \"R➔7➔2➔8\".\n\n3. Click the \"Finish\" button.", "Base:", "Wheel:","Please go to Games page click Game Sync button",
          "Base New firmware can be updated", "Software updates available", "Need to update to a new firmware version", "Connected to Wheel Base", "Connected to PC", "Finish", "Enable Notification","Enable Software Update Notification","Enable Game Sync Notification","Enable Profile Notification","Do NOT pull the handbrake","Mistaken pulling may result in faulty data for handbrake calibration.","It may affect the deadzone value for your handbrake.","Pull the handbrake lever to find a force suitable for driving and adjust the deadzone.","Not Enabled in Beta Version",

         "Throttle","Brake","Clutch","Basic","Motor","LED","Game Registry","Remove registry","Completed","Compatibility mode","Pressure","Angle","Mixtrue","Motor","feedback","Frequency","Driving","ABS","TC","Recommended",
          "Floor light","Stopper light","Monochrome","Breathe","Running water","Brightness","Global flow","Color","Delay","frequency","normal","express","quick","slow","extra slow","Clutch point ","Pedal Input","Motor Test","Pedal direction","Brake(Angle Sensor)","Brake(Pressure sensor)"
        };


    }
}
