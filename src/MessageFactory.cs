/*
 * Turns a stream into a message object. It wraps the stream in a GruntReader, reads a name string,
 * and hands that same reader to the constructor of the class whose name matches. A message class
 * is produced only if its FULL_NAME (LoadTime1, LoginEcon1, Logout1 and Notification1 among them)
 * equals one of the strings tested here. A name that matches nothing yields null. One shared
 * instance, created by the static constructor, is reached through Instance, and the class holds no
 * other state.
 */
namespace GalneZa.Pebble.GameServerNotifications.Messages {
    using System;
    using System.IO;
    using GalneZa.Grunt;
    
    
    public class MessageFactory : IMessageFactory {
        /// <summary>
        /// The one shared factory; the static constructor sets it, and nothing in this class
        /// assigns it again.
        /// </summary>
        private static MessageFactory instance;
        /// <summary>
        /// The runtime runs this once before the class is first used, so Instance has an object to
        /// return from the first call.
        /// </summary>
        static MessageFactory() {
            instance = new MessageFactory();
        }

        /// <summary>
        /// Private, so code outside this class cannot build a second factory and must go through
        /// Instance.
        /// </summary>
        private MessageFactory() {
        }

        /// <summary>
        /// Every caller gets the same object.
        /// </summary>
        public static MessageFactory Instance {
            get {
                return instance;
            }
        }

        /// <summary>
        /// Reads one name and builds the matching class from the same reader, so the constructor
        /// continues right after the name. An unknown name, say LoadTime2, returns null after the
        /// name has already been taken off the stream, so callers need a null check.
        /// </summary>
        public GruntMessage ReadMessage(Stream s) {
            GruntReader reader;
            // A new reader for each call; nothing read here is kept between calls.
            reader = new GruntReader(s);
            string fullName;
            // The tests below are exact and case-sensitive, so loadtime1 matches no branch and
            // gives null.
            fullName = reader.ReadString();
            // Each test is an exact equality and every tested name differs from the others, so at
            // most one branch can match. The order of the tests changes only how many comparisons
            // run, not the result.
            if ((fullName == "ClientInfo1")) {
                return new ClientInfo(reader);
            }
            if ((fullName == "ResyncData1")) {
                return new ResyncData(reader);
            }
            if ((fullName == "RequestSaveData1")) {
                return new RequestSaveData(reader);
            }
            if ((fullName == "SaveData1")) {
                return new SaveData(reader);
            }
            if ((fullName == "StatStringParam1")) {
                return new StatStringParam(reader);
            }
            if ((fullName == "StatIntParam1")) {
                return new StatIntParam(reader);
            }
            if ((fullName == "StatDoubleParam1")) {
                return new StatDoubleParam(reader);
            }
            if ((fullName == "BuyDiamondUpgrade1")) {
                return new BuyDiamondUpgrade(reader);
            }
            if ((fullName == "BuyDiamondUpgradeResponse1")) {
                return new BuyDiamondUpgradeResponse(reader);
            }
            if ((fullName == "ErrorReport1")) {
                return new ErrorReport(reader);
            }
            // Must equal LoadTime's FULL_NAME; if the two differ, LoadTime messages fall through
            // to null.
            if ((fullName == "LoadTime1")) {
                return new LoadTime(reader);
            }
            if ((fullName == "DownloadTime1")) {
                return new DownloadTime(reader);
            }
            if ((fullName == "UpdateClient1")) {
                return new UpdateClient(reader);
            }
            if ((fullName == "ChangeServer1")) {
                return new ChangeServer(reader);
            }
            if ((fullName == "SuccessResponse1")) {
                return new SuccessResponse(reader);
            }
            if ((fullName == "ErrorResponse1")) {
                return new ErrorResponse(reader);
            }
            if ((fullName == "ReferralTracking1")) {
                return new ReferralTracking(reader);
            }
            if ((fullName == "DiamondsUpdate1")) {
                return new DiamondsUpdate(reader);
            }
            if ((fullName == "ResourceUpdate1")) {
                return new ResourceUpdate(reader);
            }
            if ((fullName == "BusinessResourceUpdate1")) {
                return new BusinessResourceUpdate(reader);
            }
            if ((fullName == "SettingsSync1")) {
                return new SettingsSync(reader);
            }
            // Matches Notification's FULL_NAME constant.
            if ((fullName == "Notification1")) {
                return new Notification(reader);
            }
            if ((fullName == "Ping1")) {
                return new Ping(reader);
            }
            // LoginEcon reads its nested economy itself, so only the outer name is tested here for
            // that message.
            if ((fullName == "LoginEcon1")) {
                return new LoginEcon(reader);
            }
            // Matches Logout's FULL_NAME constant.
            if ((fullName == "Logout1")) {
                return new Logout(reader);
            }
            if ((fullName == "PerfReport1")) {
                return new PerfReport(reader);
            }
            if ((fullName == "BusinessPurchased1")) {
                return new BusinessPurchased(reader);
            }
            if ((fullName == "HireManager1")) {
                return new HireManager(reader);
            }
            if ((fullName == "HireAccountant1")) {
                return new HireAccountant(reader);
            }
            if ((fullName == "HireDiscounter1")) {
                return new HireDiscounter(reader);
            }
            if ((fullName == "HireUpgradeManager1")) {
                return new HireUpgradeManager(reader);
            }
            if ((fullName == "BusinessPurchasedUnlock1")) {
                return new BusinessPurchasedUnlock(reader);
            }
            if ((fullName == "GeneralUpgrade1")) {
                return new GeneralUpgrade(reader);
            }
            if ((fullName == "DiamondUpgrade1")) {
                return new DiamondUpgrade(reader);
            }
            if ((fullName == "Prestige1")) {
                return new Prestige(reader);
            }
            if ((fullName == "TutorialStepStart1")) {
                return new TutorialStepStart(reader);
            }
            if ((fullName == "TutorialStepFinish1")) {
                return new TutorialStepFinish(reader);
            }
            if ((fullName == "TutorialFinish1")) {
                return new TutorialFinish(reader);
            }
            if ((fullName == "GenderChoice1")) {
                return new GenderChoice(reader);
            }
            if ((fullName == "AdView1")) {
                return new AdView(reader);
            }
            if ((fullName == "FacebookUserInfo1")) {
                return new FacebookUserInfo(reader);
            }
            if ((fullName == "GooglePlusUserInfo1")) {
                return new GooglePlusUserInfo(reader);
            }
            if ((fullName == "GameCenterUserInfo1")) {
                return new GameCenterUserInfo(reader);
            }
            if ((fullName == "GameCircleUserInfo1")) {
                return new GameCircleUserInfo(reader);
            }
            if ((fullName == "UserInfoResponse1")) {
                return new UserInfoResponse(reader);
            }
            if ((fullName == "GetExistingUsers1")) {
                return new GetExistingUsers(reader);
            }
            if ((fullName == "ReconnectionComplete1")) {
                return new ReconnectionComplete(reader);
            }
            if ((fullName == "SetLanguage1")) {
                return new SetLanguage(reader);
            }
            if ((fullName == "InGameNotification1")) {
                return new InGameNotification(reader);
            }
            if ((fullName == "RequestResync1")) {
                return new RequestResync(reader);
            }
            if ((fullName == "ClearAuthType1")) {
                return new ClearAuthType(reader);
            }
            if ((fullName == "SetPlayerName1")) {
                return new SetPlayerName(reader);
            }
            if ((fullName == "UpdateUserTime1")) {
                return new UpdateUserTime(reader);
            }
            if ((fullName == "ABTestGroups1")) {
                return new ABTestGroups(reader);
            }
            if ((fullName == "UserSaveData1")) {
                return new UserSaveData(reader);
            }
            if ((fullName == "GooglePurchaseVerifyRequest1")) {
                return new GooglePurchaseVerifyRequest(reader);
            }
            if ((fullName == "GooglePurchaseVerifyResponse1")) {
                return new GooglePurchaseVerifyResponse(reader);
            }
            if ((fullName == "GooglePurchaseComplete1")) {
                return new GooglePurchaseComplete(reader);
            }
            if ((fullName == "AmazonPurchaseVerifyRequest1")) {
                return new AmazonPurchaseVerifyRequest(reader);
            }
            if ((fullName == "AmazonPurchaseVerifyResponse1")) {
                return new AmazonPurchaseVerifyResponse(reader);
            }
            if ((fullName == "ApplePurchaseVerifyRequest1")) {
                return new ApplePurchaseVerifyRequest(reader);
            }
            if ((fullName == "ApplePurchaseVerified1")) {
                return new ApplePurchaseVerified(reader);
            }
            if ((fullName == "ApplePurchaseError1")) {
                return new ApplePurchaseError(reader);
            }
            if ((fullName == "BetaPurchase1")) {
                return new BetaPurchase(reader);
            }
            if ((fullName == "BasicUserInfo1")) {
                return new BasicUserInfo(reader);
            }
            if ((fullName == "UserInfo1")) {
                return new UserInfo(reader);
            }
            if ((fullName == "PrivateUserInfo1")) {
                return new PrivateUserInfo(reader);
            }
            if ((fullName == "BusinessEmpires1")) {
                return new BusinessEmpires(reader);
            }
            if ((fullName == "BusinessEmpireData1")) {
                return new BusinessEmpireData(reader);
            }
            if ((fullName == "BusinessEmpireBootData1")) {
                return new BusinessEmpireBootData(reader);
            }
            if ((fullName == "BusinessData1")) {
                return new BusinessData(reader);
            }
            // Lets a BusinessEmpireSimpleEcon be read as a message of its own when the stream
            // names it at top level, apart from its nested use inside LoginEcon.
            if ((fullName == "BusinessEmpireSimpleEcon1")) {
                return new BusinessEmpireSimpleEcon(reader);
            }
            if ((fullName == "IAPProduct1")) {
                return new IAPProduct(reader);
            }
            if ((fullName == "BootData1")) {
                return new BootData(reader);
            }
            if ((fullName == "ClientSaveData1")) {
                return new ClientSaveData(reader);
            }
            if ((fullName == "StoredServerStat1")) {
                return new StoredServerStat(reader);
            }
            if ((fullName == "Action1")) {
                return new Action(reader);
            }
            if ((fullName == "ActionGroup1")) {
                return new ActionGroup(reader);
            }
            if ((fullName == "ExistingUserInfos1")) {
                return new ExistingUserInfos(reader);
            }
            if ((fullName == "IAPProducts1")) {
                return new IAPProducts(reader);
            }
            if ((fullName == "UserExtra1")) {
                return new UserExtra(reader);
            }
            if ((fullName == "BasicEmpireData1")) {
                return new BasicEmpireData(reader);
            }
            // Reached for any name not tested above; this method raises nothing for it and leaves
            // the handling to the caller.
            return null;
        }
    }
}
