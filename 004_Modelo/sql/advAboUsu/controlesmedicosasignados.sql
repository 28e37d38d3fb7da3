-- advAboUsu: the medical checks assigned to each patient (icodcli), from a predefined check or free, with frequency, validity dates and follow-up action (idSeg); id is the identity.
CREATE TABLE [dbo].[controlesmedicosasignados] (
    [id] int IDENTITY(1,1) NOT NULL,
    [idControlMedicoPredef] int NULL,
    [idSeg] int NULL,
    [icodcli] int NOT NULL,
    [fechaAlta] datetime NULL,
    [fechaBaja] datetime NULL,
    [tipoControlMedico] nvarchar(255) NULL,
    [descripcionControlMedico] nvarchar(255) NULL,
    [frecuencia] nvarchar(255) NULL,
    [codsubusu] int NOT NULL,
    [estado] nvarchar(255) NULL,
    CONSTRAINT [PK_controlesmedicosasignados] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
