-- advAboUsu: the settings of the medical requests (peticiones): the clinic and medical-centre files and the on-call percentage; the code reads row id 1; id is the identity.
CREATE TABLE [dbo].[PeticionConfig] (
    [id] int IDENTITY(1,1) NOT NULL,
    [icodconsultorio] int NULL,
    [icodcentromedico] int NULL,
    [porguardia] decimal(18, 4) NULL,
    CONSTRAINT [PK_PeticionConfig] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
