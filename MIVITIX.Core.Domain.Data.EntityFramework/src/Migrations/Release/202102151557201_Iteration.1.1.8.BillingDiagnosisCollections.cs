namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;

    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed class Iteration118BillingDiagnosisCollections : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(Iteration118BillingDiagnosisCollections));
        
        string IMigrationMetadata.Id
        {
            get { return "202102151557201_Iteration.1.1.8.BillingDiagnosisCollections"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        public override void Up()
        {
            CreateTable(
                "dbo.M2MBillingDiagnosisLifeStages",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        DiagnosisId = c.Int(nullable: false),
                        LifeStageId = c.Int(nullable: false),
                        CreatedDate = c.DateTime(),
                        LastModifiedDate = c.DateTime(),
                        Active = c.Boolean(nullable: false),
                        RowVersion = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.BillingDiagnosis", t => t.DiagnosisId, cascadeDelete: true)
                .ForeignKey("dbo.BillingLifeStages", t => t.LifeStageId, cascadeDelete: true)
                .Index(t => t.DiagnosisId)
                .Index(t => t.LifeStageId);
            
            CreateTable(
                "dbo.M2MBillingDiagnosisOrders",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        DiagnosisId = c.Int(nullable: false),
                        OrderId = c.Int(nullable: false),
                        CreatedDate = c.DateTime(),
                        LastModifiedDate = c.DateTime(),
                        Active = c.Boolean(nullable: false),
                        RowVersion = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.BillingDiagnosis", t => t.DiagnosisId, cascadeDelete: true)
                .ForeignKey("dbo.Orders", t => t.OrderId, cascadeDelete: true)
                .Index(t => t.DiagnosisId)
                .Index(t => t.OrderId);
            
            CreateTable(
                "dbo.M2MBillingDiagnosisPatients",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        DiagnosisId = c.Int(nullable: false),
                        PatientId = c.Int(nullable: false),
                        CreatedDate = c.DateTime(),
                        LastModifiedDate = c.DateTime(),
                        Active = c.Boolean(nullable: false),
                        RowVersion = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.BillingDiagnosis", t => t.DiagnosisId, cascadeDelete: true)
                .ForeignKey("dbo.Patients", t => t.PatientId, cascadeDelete: true)
                .Index(t => t.DiagnosisId)
                .Index(t => t.PatientId);
            
            CreateTable(
                "dbo.M2MBillingDiagnosisRequisitions",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        DiagnosisId = c.Int(nullable: false),
                        RequisitionId = c.Int(nullable: false),
                        CreatedDate = c.DateTime(),
                        LastModifiedDate = c.DateTime(),
                        Active = c.Boolean(nullable: false),
                        RowVersion = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.BillingDiagnosis", t => t.DiagnosisId, cascadeDelete: true)
                .ForeignKey("dbo.Requisitions", t => t.RequisitionId, cascadeDelete: true)
                .Index(t => t.DiagnosisId)
                .Index(t => t.RequisitionId);
            
            Sql(@"INSERT INTO M2MBillingDiagnosisLifeStages (DiagnosisId, LifeStageId, CreatedDate, LastModifiedDate, Active)
            SELECT DiagnosisId, LifeStageId, GETDATE(), GETDATE(), 1
            FROM M2MBillingDiagnosisLifeStage");
            
            Sql(@"INSERT INTO M2MBillingDiagnosisOrders (DiagnosisId, OrderId, CreatedDate, LastModifiedDate, Active)
            SELECT DiagnosisId,OrderId, GETDATE(), GETDATE(), 1
            FROM M2MBillingDiagnosisOrder");
            
            Sql(@"INSERT INTO M2MBillingDiagnosisPatients (DiagnosisId, PatientId, CreatedDate, LastModifiedDate, Active)
            SELECT DiagnosisId,PatientId, GETDATE(), GETDATE(), 1
            FROM M2MBillingDiagnosisPatient");
            
            Sql(@"INSERT INTO M2MBillingDiagnosisRequisitions (DiagnosisId, RequisitionId, CreatedDate, LastModifiedDate, Active)
            SELECT DiagnosisId,RequisitionId, GETDATE(), GETDATE(), 1
            FROM M2MBillingDiagnosisRequisition");
            
            DropForeignKey("dbo.M2MBillingDiagnosisLifeStage", "DiagnosisId", "dbo.BillingDiagnosis");
            DropForeignKey("dbo.M2MBillingDiagnosisLifeStage", "LifeStageId", "dbo.BillingLifeStages");
            DropForeignKey("dbo.M2MBillingDiagnosisOrder", "DiagnosisId", "dbo.BillingDiagnosis");
            DropForeignKey("dbo.M2MBillingDiagnosisOrder", "OrderId", "dbo.Orders");
            DropForeignKey("dbo.M2MBillingDiagnosisPatient", "DiagnosisId", "dbo.BillingDiagnosis");
            DropForeignKey("dbo.M2MBillingDiagnosisPatient", "PatientId", "dbo.Patients");
            DropForeignKey("dbo.M2MBillingDiagnosisRequisition", "DiagnosisId", "dbo.BillingDiagnosis");
            DropForeignKey("dbo.M2MBillingDiagnosisRequisition", "RequisitionId", "dbo.Requisitions");
            DropIndex("dbo.M2MBillingDiagnosisLifeStage", new[] { "DiagnosisId" });
            DropIndex("dbo.M2MBillingDiagnosisLifeStage", new[] { "LifeStageId" });
            DropIndex("dbo.M2MBillingDiagnosisOrder", new[] { "DiagnosisId" });
            DropIndex("dbo.M2MBillingDiagnosisOrder", new[] { "OrderId" });
            DropIndex("dbo.M2MBillingDiagnosisPatient", new[] { "DiagnosisId" });
            DropIndex("dbo.M2MBillingDiagnosisPatient", new[] { "PatientId" });
            DropIndex("dbo.M2MBillingDiagnosisRequisition", new[] { "DiagnosisId" });
            DropIndex("dbo.M2MBillingDiagnosisRequisition", new[] { "RequisitionId" });
            DropTable("dbo.M2MBillingDiagnosisLifeStage");
            DropTable("dbo.M2MBillingDiagnosisOrder");
            DropTable("dbo.M2MBillingDiagnosisPatient");
            DropTable("dbo.M2MBillingDiagnosisRequisition");
            Sql(@"ALTER view [dbo].[vwBillingOrders] as
                       select Ord.Id                              as Id,
                              Ord.Active                          as Active,
                              Ord.CreatedDate                     as CreatedDate,
                              Ord.LastModifiedDate                as LastModifiedDate,
                              Ord.RowVersion                      as RowVersion,
                              Ord.CodeValue                       as OrderCode,
                              Ord.OrderDate                       as OrderDate,
                              Ord.CollectionDate                  as OrderCollectionDate,
                              Ord.ReceivedDate                    as OrderReceivedDate,
                              Ord.BillingInfoType                 as OrderBillTo,
                              Ord.Status                          as OrderStatus,
                              Ord.BillingStatus                   as OrderBillingStatus,
                              Ord.OrderStatusJob                  as OrderStatusJob,
                              Ord.PatientId                       as PatientId,
                              Ord.PatientLastName                 as PatientLastName,
                              Ord.PatientMiddleName               as PatientMiddleName,
                              Ord.PatientFirstName                as PatientFirstName,
                              Ord.PatientAddress                  as PatientAddress,
                              Ord.PatientCityId                   as PatientCityId,
                              C.Name                              as PatientCity,
                              Ord.PatientStateId                  as PatientStateId,
                              S.Name                              as PatientState,
                              Ord.PatientZipCodeId                as PatientZipCodeId,
                              ZC.Code                             as PatientZipCode,
                              Ord.PatientZipCodeExtra             as PatientZipCodeExtra,
                              Ord.PatientGender                   as PatientGender,
                              Patient.BirthDate                   as PatientDoB,
                              Ord.PatientBed                      as Bed,
                              Room.Name                           as Room,
                              Ord.PatientClientId                 as ClientId,
                              Client.Name                         as Client,
                              Unit.Id                             as UnitId,
                              Unit.Code                           as Unit,
                              M2MOBI.Position                     as M2MOrderBillingPosition,
                              M2MOBI.BillTypeId                      as BillTypeId,
                              M2MOBI.BillTypeName                            as BillType,
                              M2MOBI.PayerId                         as PayerId,
                              M2MOBI.PayerName                             as Payer,
                              Ord.Priority                        as Priority,
                              Ord.CollectedById                   as CollectedById,
                              Emp.LastName + ', ' + Emp.FirstName as CollectedBy,
                              M2MOBI.InsuranceId                     as InsuranceId,
                              (Select STRING_AGG(cast(Tests.ShortName as NVARCHAR(MAX)), ', ') WITHIN GROUP (ORDER BY Tests.ShortName)
                               FROM M2MOrderTest
                                        INNER JOIN
                                    Tests ON M2MOrderTest.TestId = Tests.Id
                               WHERE (M2MOrderTest.OrderId = Ord.Id and M2MOrderTest.Level = 0)
                               Group by M2MOrderTest.OrderId)     as TestNames,
                              (Select STRING_AGG(cast(T.Name as NVARCHAR(MAX)), ', ') WITHIN GROUP (ORDER BY T.Name)
                               FROM TagOrders
                                        INNER JOIN
                                    Tags T on TagOrders.Tag_Id = T.Id
                               WHERE (TagOrders.Order_Id = Ord.Id)
                               Group by TagOrders.Order_Id)       as Tags,
                              (Select STRING_AGG(cast(BD.Code as NVARCHAR(MAX)), ', ') WITHIN GROUP (ORDER BY BD.Code)
                               FROM M2MBillingDiagnosisOrders
                                        INNER JOIN
                                    BillingDiagnosis BD on M2MBillingDiagnosisOrders.DiagnosisId = BD.Id
                               WHERE (M2MBillingDiagnosisOrders.OrderId = Ord.Id)
                               Group by M2MBillingDiagnosisOrders.OrderId)     as DiagnosisCodes,
                              (Select STRING_AGG(cast((PHY.LastName + ', ' + PHY.FirstName) as NVARCHAR(MAX)), '; ') WITHIN GROUP (ORDER BY PHY.LastName + ', ' + PHY.FirstName)
                               FROM OrderPhysicians
                                        INNER JOIN
                                    Physicians PHY on OrderPhysicians.Physician_Id = PHY.Id
                               WHERE (OrderPhysicians.Order_Id = Ord.Id)
                               Group by OrderPhysicians.Order_Id)     as OrderingPhysicians,
                              (Select STRING_AGG(cast((BillingAditionalFees.Name) as NVARCHAR(MAX)), '; ') WITHIN GROUP (ORDER BY BillingAditionalFees.Name)
									FROM            M2MBillingAditionalFeeOrder INNER JOIN
									  BillingAditionalFees ON M2MBillingAditionalFeeOrder.AditionalFeeId = BillingAditionalFees.Id
								        WHERE (M2MBillingAditionalFeeOrder.OrderId = Ord.Id)
									     Group by M2MBillingAditionalFeeOrder.OrderId)     as AditionalFee,
                              (Select STRING_AGG(cast((BillingTravelFees.Name) as NVARCHAR(MAX)), '; ') WITHIN GROUP (ORDER BY BillingTravelFees.Name)
										FROM M2MBillingTravelFeeOrder INNER JOIN
																				 BillingTravelFees ON M2MBillingTravelFeeOrder.TravelFeeId = BillingTravelFees.Id
																					WHERE (M2MBillingTravelFeeOrder.OrderId = Ord.Id)
																					 Group by M2MBillingTravelFeeOrder.OrderId)     as TravelFee,
                M2MOBI1.PayerName						 as Payer2,
				M2MOBI2.PayerName						 as Payer3,
				M2MOBI1.InsuranceId                      as InsuranceId2,
				M2MOBI2.InsuranceId                      as InsuranceId3,
				Patient.Phone							 as PatientPhone,
				 Client.NPI                             as ClientNPI  

                from Orders Ord
                         inner join Patients Patient on Ord.PatientId = Patient.Id
                         inner join Clients Client on Ord.PatientClientId = Client.Id
                         left join Rooms Room on Ord.PatientRoomId = Room.Id
                         left join Units Unit on Room.UnitId = Unit.Id
                         left join (SELECT   M2MOrderBillingInformation.OrderId, M2MOrderBillingInformation.BillingId, M2MOrderBillingInformation.Position, PatientBillingInformations.BillTypeId, PatientBillingInformations.PayerId, PatientBillingInformations.InsuranceId,
								 BillingBillTypes.Name AS BillTypeName, BillingPayers.Name AS PayerName
							FROM  M2MOrderBillingInformation INNER JOIN
								 PatientBillingInformations ON M2MOrderBillingInformation.BillingId = PatientBillingInformations.Id INNER JOIN
								 BillingBillTypes ON PatientBillingInformations.BillTypeId = BillingBillTypes.Id LEFT OUTER JOIN
								 BillingPayers ON PatientBillingInformations.PayerId = BillingPayers.Id
							WHERE (M2MOrderBillingInformation.Position = 0)) as M2MOBI on Ord.Id = M2MOBI.OrderId
                         left join (SELECT  M2MOrderBillingInformation.OrderId, M2MOrderBillingInformation.BillingId, M2MOrderBillingInformation.Position, PatientBillingInformations.BillTypeId, PatientBillingInformations.PayerId, PatientBillingInformations.InsuranceId,
								 BillingBillTypes.Name AS BillTypeName, BillingPayers.Name AS PayerName
							FROM  M2MOrderBillingInformation INNER JOIN
								 PatientBillingInformations ON M2MOrderBillingInformation.BillingId = PatientBillingInformations.Id INNER JOIN
								 BillingBillTypes ON PatientBillingInformations.BillTypeId = BillingBillTypes.Id LEFT OUTER JOIN
								 BillingPayers ON PatientBillingInformations.PayerId = BillingPayers.Id
							WHERE (M2MOrderBillingInformation.Position = 1)) as M2MOBI1 on Ord.Id = M2MOBI1.OrderId
                         left join (SELECT M2MOrderBillingInformation.OrderId, M2MOrderBillingInformation.BillingId, M2MOrderBillingInformation.Position, PatientBillingInformations.BillTypeId, PatientBillingInformations.PayerId, PatientBillingInformations.InsuranceId,
								 BillingBillTypes.Name AS BillTypeName, BillingPayers.Name AS PayerName
							FROM  M2MOrderBillingInformation INNER JOIN
								 PatientBillingInformations ON M2MOrderBillingInformation.BillingId = PatientBillingInformations.Id INNER JOIN
								 BillingBillTypes ON PatientBillingInformations.BillTypeId = BillingBillTypes.Id LEFT OUTER JOIN
								 BillingPayers ON PatientBillingInformations.PayerId = BillingPayers.Id
							WHERE (M2MOrderBillingInformation.Position = 2)) as M2MOBI2 on Ord.Id = M2MOBI2.OrderId

                         left join Employees Emp on Emp.Id = Ord.CollectedById
                         left join Cities C on Ord.PatientCityId = C.Id
                         left join States S on Ord.PatientStateId = S.Id
                         left join ZipCodes ZC on Ord.PatientZipCodeId = ZC.Id");

        }
        
        public override void Down()
        {
            CreateTable(
                    "dbo.M2MBillingDiagnosisRequisition",
                    c => new
                        {
                            DiagnosisId = c.Int(nullable: false),
                            RequisitionId = c.Int(nullable: false),
                        })
                .PrimaryKey(t => new { t.DiagnosisId, t.RequisitionId });
            
            CreateTable(
                    "dbo.M2MBillingDiagnosisPatient",
                    c => new
                        {
                            DiagnosisId = c.Int(nullable: false),
                            PatientId = c.Int(nullable: false),
                        })
                .PrimaryKey(t => new { t.DiagnosisId, t.PatientId });
            
            CreateTable(
                    "dbo.M2MBillingDiagnosisOrder",
                    c => new
                        {
                            DiagnosisId = c.Int(nullable: false),
                            OrderId = c.Int(nullable: false),
                        })
                .PrimaryKey(t => new { t.DiagnosisId, t.OrderId });
            
            CreateTable(
                    "dbo.M2MBillingDiagnosisLifeStage",
                    c => new
                        {
                            DiagnosisId = c.Int(nullable: false),
                            LifeStageId = c.Int(nullable: false),
                        })
                .PrimaryKey(t => new { t.DiagnosisId, t.LifeStageId });
            
            Sql(@"INSERT INTO M2MBillingDiagnosisLifeStage (DiagnosisId, LifeStageId)
            SELECT DiagnosisId, LifeStageId
            FROM M2MBillingDiagnosisLifeStages");
            
            Sql(@"INSERT INTO M2MBillingDiagnosisOrder (DiagnosisId, OrderId)
            SELECT DiagnosisId,OrderId
            FROM M2MBillingDiagnosisOrders");
            
            Sql(@"INSERT INTO M2MBillingDiagnosisPatient (DiagnosisId, PatientId)
            SELECT DiagnosisId,PatientId
            FROM M2MBillingDiagnosisPatients");
            
            Sql(@"INSERT INTO M2MBillingDiagnosisRequisition (DiagnosisId, RequisitionId)
            SELECT DiagnosisId,RequisitionId
            FROM M2MBillingDiagnosisRequisitions");
            
            DropForeignKey("dbo.M2MBillingDiagnosisRequisitions", "RequisitionId", "dbo.Requisitions");
            DropForeignKey("dbo.M2MBillingDiagnosisRequisitions", "DiagnosisId", "dbo.BillingDiagnosis");
            DropForeignKey("dbo.M2MBillingDiagnosisPatients", "PatientId", "dbo.Patients");
            DropForeignKey("dbo.M2MBillingDiagnosisPatients", "DiagnosisId", "dbo.BillingDiagnosis");
            DropForeignKey("dbo.M2MBillingDiagnosisOrders", "OrderId", "dbo.Orders");
            DropForeignKey("dbo.M2MBillingDiagnosisOrders", "DiagnosisId", "dbo.BillingDiagnosis");
            DropForeignKey("dbo.M2MBillingDiagnosisLifeStages", "LifeStageId", "dbo.BillingLifeStages");
            DropForeignKey("dbo.M2MBillingDiagnosisLifeStages", "DiagnosisId", "dbo.BillingDiagnosis");
            DropIndex("dbo.M2MBillingDiagnosisRequisitions", new[] { "RequisitionId" });
            DropIndex("dbo.M2MBillingDiagnosisRequisitions", new[] { "DiagnosisId" });
            DropIndex("dbo.M2MBillingDiagnosisPatients", new[] { "PatientId" });
            DropIndex("dbo.M2MBillingDiagnosisPatients", new[] { "DiagnosisId" });
            DropIndex("dbo.M2MBillingDiagnosisOrders", new[] { "OrderId" });
            DropIndex("dbo.M2MBillingDiagnosisOrders", new[] { "DiagnosisId" });
            DropIndex("dbo.M2MBillingDiagnosisLifeStages", new[] { "LifeStageId" });
            DropIndex("dbo.M2MBillingDiagnosisLifeStages", new[] { "DiagnosisId" });
            DropTable("dbo.M2MBillingDiagnosisRequisitions");
            DropTable("dbo.M2MBillingDiagnosisPatients");
            DropTable("dbo.M2MBillingDiagnosisOrders");
            DropTable("dbo.M2MBillingDiagnosisLifeStages");
            CreateIndex("dbo.M2MBillingDiagnosisRequisition", "RequisitionId");
            CreateIndex("dbo.M2MBillingDiagnosisRequisition", "DiagnosisId");
            CreateIndex("dbo.M2MBillingDiagnosisPatient", "PatientId");
            CreateIndex("dbo.M2MBillingDiagnosisPatient", "DiagnosisId");
            CreateIndex("dbo.M2MBillingDiagnosisOrder", "OrderId");
            CreateIndex("dbo.M2MBillingDiagnosisOrder", "DiagnosisId");
            CreateIndex("dbo.M2MBillingDiagnosisLifeStage", "LifeStageId");
            CreateIndex("dbo.M2MBillingDiagnosisLifeStage", "DiagnosisId");
            AddForeignKey("dbo.M2MBillingDiagnosisRequisition", "RequisitionId", "dbo.Requisitions", "Id", cascadeDelete: true);
            AddForeignKey("dbo.M2MBillingDiagnosisRequisition", "DiagnosisId", "dbo.BillingDiagnosis", "Id", cascadeDelete: true);
            AddForeignKey("dbo.M2MBillingDiagnosisPatient", "PatientId", "dbo.Patients", "Id", cascadeDelete: true);
            AddForeignKey("dbo.M2MBillingDiagnosisPatient", "DiagnosisId", "dbo.BillingDiagnosis", "Id", cascadeDelete: true);
            AddForeignKey("dbo.M2MBillingDiagnosisOrder", "OrderId", "dbo.Orders", "Id", cascadeDelete: true);
            AddForeignKey("dbo.M2MBillingDiagnosisOrder", "DiagnosisId", "dbo.BillingDiagnosis", "Id", cascadeDelete: true);
            AddForeignKey("dbo.M2MBillingDiagnosisLifeStage", "LifeStageId", "dbo.BillingLifeStages", "Id", cascadeDelete: true);
            AddForeignKey("dbo.M2MBillingDiagnosisLifeStage", "DiagnosisId", "dbo.BillingDiagnosis", "Id", cascadeDelete: true);
            Sql(@"ALTER view [dbo].[vwBillingOrders] as
                       select Ord.Id                              as Id,
                              Ord.Active                          as Active,
                              Ord.CreatedDate                     as CreatedDate,
                              Ord.LastModifiedDate                as LastModifiedDate,
                              Ord.RowVersion                      as RowVersion,
                              Ord.CodeValue                       as OrderCode,
                              Ord.OrderDate                       as OrderDate,
                              Ord.CollectionDate                  as OrderCollectionDate,
                              Ord.ReceivedDate                    as OrderReceivedDate,
                              Ord.BillingInfoType                 as OrderBillTo,
                              Ord.Status                          as OrderStatus,
                              Ord.BillingStatus                   as OrderBillingStatus,
                              Ord.OrderStatusJob                  as OrderStatusJob,
                              Ord.PatientId                       as PatientId,
                              Ord.PatientLastName                 as PatientLastName,
                              Ord.PatientMiddleName               as PatientMiddleName,
                              Ord.PatientFirstName                as PatientFirstName,
                              Ord.PatientAddress                  as PatientAddress,
                              Ord.PatientCityId                   as PatientCityId,
                              C.Name                              as PatientCity,
                              Ord.PatientStateId                  as PatientStateId,
                              S.Name                              as PatientState,
                              Ord.PatientZipCodeId                as PatientZipCodeId,
                              ZC.Code                             as PatientZipCode,
                              Ord.PatientZipCodeExtra             as PatientZipCodeExtra,
                              Ord.PatientGender                   as PatientGender,
                              Patient.BirthDate                   as PatientDoB,
                              Ord.PatientBed                      as Bed,
                              Room.Name                           as Room,
                              Ord.PatientClientId                 as ClientId,
                              Client.Name                         as Client,
                              Unit.Id                             as UnitId,
                              Unit.Code                           as Unit,
                              M2MOBI.Position                     as M2MOrderBillingPosition,
                              M2MOBI.BillTypeId                      as BillTypeId,
                              M2MOBI.BillTypeName                            as BillType,
                              M2MOBI.PayerId                         as PayerId,
                              M2MOBI.PayerName                             as Payer,
                              Ord.Priority                        as Priority,
                              Ord.CollectedById                   as CollectedById,
                              Emp.LastName + ', ' + Emp.FirstName as CollectedBy,
                              M2MOBI.InsuranceId                     as InsuranceId,
                              (Select STRING_AGG(cast(Tests.ShortName as NVARCHAR(MAX)), ', ') WITHIN GROUP (ORDER BY Tests.ShortName)
                               FROM M2MOrderTest
                                        INNER JOIN
                                    Tests ON M2MOrderTest.TestId = Tests.Id
                               WHERE (M2MOrderTest.OrderId = Ord.Id and M2MOrderTest.Level = 0)
                               Group by M2MOrderTest.OrderId)     as TestNames,
                              (Select STRING_AGG(cast(T.Name as NVARCHAR(MAX)), ', ') WITHIN GROUP (ORDER BY T.Name)
                               FROM TagOrders
                                        INNER JOIN
                                    Tags T on TagOrders.Tag_Id = T.Id
                               WHERE (TagOrders.Order_Id = Ord.Id)
                               Group by TagOrders.Order_Id)       as Tags,
                              (Select STRING_AGG(cast(BD.Code as NVARCHAR(MAX)), ', ') WITHIN GROUP (ORDER BY BD.Code)
                               FROM M2MBillingDiagnosisOrder
                                        INNER JOIN
                                    BillingDiagnosis BD on M2MBillingDiagnosisOrder.DiagnosisId = BD.Id
                               WHERE (M2MBillingDiagnosisOrder.OrderId = Ord.Id)
                               Group by M2MBillingDiagnosisOrder.OrderId)     as DiagnosisCodes,
                              (Select STRING_AGG(cast((PHY.LastName + ', ' + PHY.FirstName) as NVARCHAR(MAX)), '; ') WITHIN GROUP (ORDER BY PHY.LastName + ', ' + PHY.FirstName)
                               FROM OrderPhysicians
                                        INNER JOIN
                                    Physicians PHY on OrderPhysicians.Physician_Id = PHY.Id
                               WHERE (OrderPhysicians.Order_Id = Ord.Id)
                               Group by OrderPhysicians.Order_Id)     as OrderingPhysicians,
                              (Select STRING_AGG(cast((BillingAditionalFees.Name) as NVARCHAR(MAX)), '; ') WITHIN GROUP (ORDER BY BillingAditionalFees.Name)
									FROM            M2MBillingAditionalFeeOrder INNER JOIN
									  BillingAditionalFees ON M2MBillingAditionalFeeOrder.AditionalFeeId = BillingAditionalFees.Id
								        WHERE (M2MBillingAditionalFeeOrder.OrderId = Ord.Id)
									     Group by M2MBillingAditionalFeeOrder.OrderId)     as AditionalFee,
                              (Select STRING_AGG(cast((BillingTravelFees.Name) as NVARCHAR(MAX)), '; ') WITHIN GROUP (ORDER BY BillingTravelFees.Name)
										FROM M2MBillingTravelFeeOrder INNER JOIN
																				 BillingTravelFees ON M2MBillingTravelFeeOrder.TravelFeeId = BillingTravelFees.Id
																					WHERE (M2MBillingTravelFeeOrder.OrderId = Ord.Id)
																					 Group by M2MBillingTravelFeeOrder.OrderId)     as TravelFee,
                M2MOBI1.PayerName						 as Payer2,
				M2MOBI2.PayerName						 as Payer3,
				M2MOBI1.InsuranceId                      as InsuranceId2,
				M2MOBI2.InsuranceId                      as InsuranceId3,
				Patient.Phone							 as PatientPhone,
				 Client.NPI                             as ClientNPI  

                from Orders Ord
                         inner join Patients Patient on Ord.PatientId = Patient.Id
                         inner join Clients Client on Ord.PatientClientId = Client.Id
                         left join Rooms Room on Ord.PatientRoomId = Room.Id
                         left join Units Unit on Room.UnitId = Unit.Id
                         left join (SELECT   M2MOrderBillingInformation.OrderId, M2MOrderBillingInformation.BillingId, M2MOrderBillingInformation.Position, PatientBillingInformations.BillTypeId, PatientBillingInformations.PayerId, PatientBillingInformations.InsuranceId,
								 BillingBillTypes.Name AS BillTypeName, BillingPayers.Name AS PayerName
							FROM  M2MOrderBillingInformation INNER JOIN
								 PatientBillingInformations ON M2MOrderBillingInformation.BillingId = PatientBillingInformations.Id INNER JOIN
								 BillingBillTypes ON PatientBillingInformations.BillTypeId = BillingBillTypes.Id LEFT OUTER JOIN
								 BillingPayers ON PatientBillingInformations.PayerId = BillingPayers.Id
							WHERE (M2MOrderBillingInformation.Position = 0)) as M2MOBI on Ord.Id = M2MOBI.OrderId
                         left join (SELECT  M2MOrderBillingInformation.OrderId, M2MOrderBillingInformation.BillingId, M2MOrderBillingInformation.Position, PatientBillingInformations.BillTypeId, PatientBillingInformations.PayerId, PatientBillingInformations.InsuranceId,
								 BillingBillTypes.Name AS BillTypeName, BillingPayers.Name AS PayerName
							FROM  M2MOrderBillingInformation INNER JOIN
								 PatientBillingInformations ON M2MOrderBillingInformation.BillingId = PatientBillingInformations.Id INNER JOIN
								 BillingBillTypes ON PatientBillingInformations.BillTypeId = BillingBillTypes.Id LEFT OUTER JOIN
								 BillingPayers ON PatientBillingInformations.PayerId = BillingPayers.Id
							WHERE (M2MOrderBillingInformation.Position = 1)) as M2MOBI1 on Ord.Id = M2MOBI1.OrderId
                         left join (SELECT M2MOrderBillingInformation.OrderId, M2MOrderBillingInformation.BillingId, M2MOrderBillingInformation.Position, PatientBillingInformations.BillTypeId, PatientBillingInformations.PayerId, PatientBillingInformations.InsuranceId,
								 BillingBillTypes.Name AS BillTypeName, BillingPayers.Name AS PayerName
							FROM  M2MOrderBillingInformation INNER JOIN
								 PatientBillingInformations ON M2MOrderBillingInformation.BillingId = PatientBillingInformations.Id INNER JOIN
								 BillingBillTypes ON PatientBillingInformations.BillTypeId = BillingBillTypes.Id LEFT OUTER JOIN
								 BillingPayers ON PatientBillingInformations.PayerId = BillingPayers.Id
							WHERE (M2MOrderBillingInformation.Position = 2)) as M2MOBI2 on Ord.Id = M2MOBI2.OrderId

                         left join Employees Emp on Emp.Id = Ord.CollectedById
                         left join Cities C on Ord.PatientCityId = C.Id
                         left join States S on Ord.PatientStateId = S.Id
                         left join ZipCodes ZC on Ord.PatientZipCodeId = ZC.Id");

        }

    }
}
